/*
 * Three user roles numbered 1 to 3; their display names become the role choices built by
 * EnumsHelper in the users list.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.Blazor.NorlaVex.Helpers;
using FenraRo.Core.Models;

namespace FenraRo.Blazor.NorlaVex.Models.Enums
{
    public enum AppRoles
    {
        [Display(Name = "SuperAdmin")]
        SuperAdmin = 1,
        [Display(Name = "Υπάλληλος")]
        Ypallilos = 2,
        [Display(Name = "Πολίτης")]
        Politis = 3
    }
}
