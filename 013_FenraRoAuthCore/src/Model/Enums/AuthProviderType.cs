/*
 * Lists external login providers numbered 1 to 6, with display names that ToDescription reads; the
 * default value 0 matches none of them.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum AuthProviderType
{
    [Display(Name = "GSIS")]
    Gsis = 1,

    [Display(Name = "Facebook")]
    FB = 2,

    [Display(Name = "Google")]
    Google = 3,

    [Display(Name = "OpenId")]
    OpenId = 4,

    [Display(Name = "Twitter")]
    Twitter = 5,

    [Display(Name = "OpenId-FenraRo")]
    OpenIdFenraRo = 6,
}
