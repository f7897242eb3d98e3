/*
 * FluentValidation rules for EapArcheioDto, registered once in the constructor through
 * _SetCommonRules. The two constructors differ only in which context service supplies the user's
 * role. EtosEap and MinasEap must be positive. Which of EapPeriodosPliromisId or
 * ErgodotisTrapezikosLogariasmosId must be positive depends on EapParaliptisArcheiou.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.DataModel;
using FluentValidation;


namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Validators
{
    public class EapArcheioValidator : AbstractValidator<EapArcheioDto>
    {
        #region Constructor

        public EapArcheioValidator(IAppContext appContext)
        {
            // The null-conditional chain yields null for a missing context or user instead of
            // throwing.
            _SetCommonRules(appContext?.AppUser?.Role);
        }

        public EapArcheioValidator(IAppStateService appStateService)
        {
            _SetCommonRules(appStateService?.User?.Role);
        }

        private void _SetCommonRules(AppRole? userRole = null)
        {
            // NotEmpty on an int already rejects 0, the default value, and GreaterThan(0) also
            // rejects negatives. WithName replaces the property name in error messages with the
            // given label.
            RuleFor(a => a.EtosEap)
              .NotEmpty()
              .GreaterThan(0).WithName("Έτος");

            RuleFor(a => a.MinasEap)
               .NotEmpty()
               .GreaterThan(0).WithName("Μήνας");

            RuleFor(a => a.EapPeriodosPliromisId)
              .NotEmpty()
              .GreaterThan(0)
              .When(a=>a.EapParaliptisArcheiou == EapParaliptisArcheiou.Eap).WithName("Περίοδος Πληρωμής");

            RuleFor(a => a.ErgodotisTrapezikosLogariasmosId)
              .NotEmpty()
              .GreaterThan(0)
              .When(a=>a.EapParaliptisArcheiou != EapParaliptisArcheiou.Eap).WithName("Τραπεζικός Λογαρισμός Εργοδότη");

        }

        #endregion
    }
}
