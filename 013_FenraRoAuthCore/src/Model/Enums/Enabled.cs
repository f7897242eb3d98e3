/*
 * An active or inactive state, stored as value 1 or 2, with display names.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum Enabled
{
    [Display(Name = "Ενεργός")]
    Enabled = 1,

    [Display(Name = "Μη Ενεργός")]
    Disabled = 2,
}
