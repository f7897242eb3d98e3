/*
 * Status icons whose Display Name holds a Font Awesome class string, mixing the fas and fa-solid
 * prefixes. No member has an explicit value, so each number follows declaration order from 0, and
 * inserting a member shifts every value after it.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.UiElements;

public enum StatusIcons
{
    [Display(Name = "fas fa-check")]
    check,

    [Display(Name = "fas fa-times")]
    x,

    [Display(Name = "fas fa-lock")]
    locked,

    [Display(Name = "fas fa-unlock")]
    unlocked,

    /// <summary>
    /// The icons below are named by the finance screens' state badges and legends.
    /// </summary>
    [Display(Name = "fas fa-check-circle")]
    Success,

    [Display(Name = "fa-solid fa-circle-check")]
    Valid,

    [Display(Name = "fas fa-ban")]
    Cancel,

    [Display(Name = "fas fa-exclamation-circle")]
    error,

    [Display(Name = "fa-solid fa-square-check")]
    CheckSquareSolid,

    [Display(Name = "fa-solid fa-floppy-disk")]
    Save,

    [Display(Name = "fa-solid fa-flag-checkered")]
    Completed,

    [Display(Name = "fa-solid fa-spinner")]
    Ongoing,

    [Display(Name = "fa-solid fa-lock")]
    Finalized,

    [Display(Name = "fa-solid fa-lock-open")]
    NotFinalized,

    /// <summary>
    /// Uses the same class string as Valid, so mapping a class string back to a member cannot tell
    /// these two apart.
    /// </summary>
    [Display(Name = "fa-solid fa-circle-check")]
    StatusLifecycleActive,

    [Display(Name = "fa-solid fa-circle-xmark")]
    StatusLifecycleInactive
}
