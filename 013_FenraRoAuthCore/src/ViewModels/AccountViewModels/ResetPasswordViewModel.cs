/*
 * Holds a password reset: email, a reset code and the new password pair.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class ResetPasswordViewModel : PasswordFields
{
    [Required(ErrorMessage = "Το πεδίο Email είναι υποχρεωτικό")]
    [EmailAddress]
    public string Email { get; set; }

    public string Code { get; set; }
}
