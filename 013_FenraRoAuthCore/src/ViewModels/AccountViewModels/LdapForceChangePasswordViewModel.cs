/*
 * Holds the form for a forced password change. It takes the current password, a new password and
 * its confirmation.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class LdapForceChangePasswordViewModel
{
    public string Username { get; set; }

    [DataType(DataType.Password)]
    [Display(Name = "Τρέχον Κωδικός Πρόσβασης")]
    [Required(ErrorMessage = "Το πεδίο 'Τρέχον Κωδικός Πρόσβασης' είναι υποχρεωτικό")]
    public string CurrentPassword { get; set; }

    [DataType(DataType.Password)]
    [Display(Name = "Νέος Κωδικός Πρόσβασης")]
    [Required(ErrorMessage = "Το πεδίο 'Νέος Κωδικός Πρόσβασης' είναι υποχρεωτικό")]
    public string NewPassword { get; set; }

    /// <summary>
    /// Compare finds the other property by the string "NewPassword". Renaming NewPassword breaks
    /// the check unless this string is changed too.
    /// </summary>
    [DataType(DataType.Password)]
    [Display(Name = "Επιβεβαίωση Νέου Κωδικού")]
    [Compare("NewPassword", ErrorMessage = "Ο συνδυασμός των κωδικών πρόσβασης δέν είναι σωστός.")]
    public string NewConfirmPassword { get; set; }
}
