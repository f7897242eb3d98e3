using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.UiElements;

public enum StatusIcons
{
    /// <summary>
    /// The Display name holds the icon CSS classes.
    /// </summary>
    [Display(Name = "fas fa-check")]
    check,

    [Display(Name = "fas fa-times")]
    x,

    [Display(Name = "fas fa-lock")]
    locked,

    [Display(Name = "fas fa-unlock")]
    unlocked
}
