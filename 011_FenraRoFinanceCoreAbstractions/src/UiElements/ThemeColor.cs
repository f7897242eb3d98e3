/*
 * Theme color names whose Display Name is nameof the member, so renaming a member also renames its
 * label; the values run from 0 in declaration order.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.UiElements;

public enum ThemeColor
{
    [Display(Name = nameof(primary))]
    primary,

    [Display(Name = nameof(secondary))]
    secondary,

    [Display(Name = nameof(success))]
    success,

    [Display(Name = nameof(danger))]
    danger,

    [Display(Name = nameof(warning))]
    warning,

    [Display(Name = nameof(info))]
    info,

    [Display(Name = nameof(dark))]
    dark
}
