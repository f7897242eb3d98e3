/*
 * Signature systems with display names; UsbTokens is 0, so it is the default value of this enum.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum DigitalSignaturesSystem
{
    [Display(Name = "USB Token")]
    UsbTokens = 0,

    [Display(Name = "Adacom")]
    Adacom = 1,

    [Display(Name = "InDigital")]
    InDigital = 2,

    [Display(Name = "ΚΣΗΔΕ")]
    Kshde = 3,

    [Display(Name = "Εικονική Υπογραφή")]
    Fake = 4,
}
