/*
 * Carries a user's account data and a set of nullable per-user permission flags. It also validates
 * that the full name, email and role are filled in, reporting a Greek message for each missing
 * field. AppRoleDescription is computed from AppRole on every read.
 */
using FenraRo.Blazor.NorlaVex.Models.ViewModels;
using FenraRo.Core.Extensions;
using FluentValidation;
using System;

namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public class ApplicationUserDto
    {
        public String? Id { get; set; }
        public String? UserName { get; set; }
        public String? FullName { get; set; }
        public String? Email { get; set; }
        public Enums.AppRoles AppRole { get; set; }
        /// <summary>
        /// Has no setter: it is derived on each read through the ToDescription extension, so it
        /// always follows the current AppRole.
        /// </summary>
        public String? AppRoleDescription => AppRole.ToDescription();
        public DateTime? LastSignin { get; set; }
        public Int32? OrganizationId { get; set; }
        /// <summary>
        /// Of these flags, only CanDelete starts true; every other flag starts false.
        /// </summary>
        public bool? IsReadOnly { get; set; } = false;

        public bool? CanDelete { get; set; } = true;

        public bool? CanCancel { get; set; } = false;

        public bool? CanCreateOikothen { get; set; } = false;

        public bool? CanCancelOikothen { get; set; } = false;

        public bool? CanCreateXK { get; set; } = false;

        public bool? CanCreateApodeixh { get; set; } = false;

        public bool? CanCancelApodeixh { get; set; } = false;

        public bool? ShowOikothenParameters { get; set; } = false;
    }

    public class ApplicationUserDtoValidator : AbstractValidator<ApplicationUserDto>
    {
        public ApplicationUserDtoValidator()  
        {
            RuleFor(request => request.FullName)
                .NotEmpty().WithMessage("Πεδίο: Πλήρες Όνομα | Σφάλμα: Το πεδίο είναι απαραίτητο.");

            RuleFor(request => request.Email)
                .NotEmpty().WithMessage("Πεδίο: Email | Σφάλμα: Το πεδίο είναι απαραίτητο.");

            // For an enum, NotEmpty fails when the value equals the enum's default, so a role left
            // unset is rejected.
            RuleFor(request => request.AppRole)
                .NotEmpty().WithMessage("Πεδίο: Ρόλος | Σφάλμα: Το πεδίο είναι απαραίτητο.");
        }
    }
}
