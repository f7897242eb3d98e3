/*
 * Email confirmation state as value 1 or 2, with Greek display names.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum ConfirmedEmail
{
    [Display(Name = "Επιβεβαιωμένο Email")]
    Confirmed = 1,

    [Display(Name = "Μη Επιβεβαιωμένο Email")]
    NotConfirmed = 2,
}
