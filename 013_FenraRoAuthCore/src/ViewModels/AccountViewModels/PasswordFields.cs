/*
 * Provides a password and its confirmation, shared by several forms through inheritance.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class PasswordFields
{
    [DataType(DataType.Password)]
    [Display(Name = "Κωδικός Πρόσβασης")]
    [Required(ErrorMessage = "Το πεδίο Κωδικός Πρόσβασης είναι υποχρεωτικό")]
    public string Password { get; set; }

    /// <summary>
    /// Compare matches this value against Password by property name. A mismatch fails validation
    /// with the Greek message, and renaming Password means changing this string too.
    /// </summary>
    [DataType(DataType.Password)]
    [Display(Name = "Επιβεβαίωση Κωδικού")]
    [Compare("Password", ErrorMessage = "Ο συνδυασμός των κωδικών πρόσβασης δέν είναι σωστός.")]
    public string ConfirmPassword { get; set; }
}
