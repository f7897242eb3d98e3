/*
 * Natural person (1) or legal person (2), with Greek display names.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum PersonType
{
    [Display(Name = "Φυσικό πρόσωπο")]
    NaturalPerson = 1,

    [Display(Name = "Νομικό πρόσωπο")]
    LegalPerson = 2,
}
