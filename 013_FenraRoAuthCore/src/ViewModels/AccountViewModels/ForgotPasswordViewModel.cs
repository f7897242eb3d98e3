/*
 * Holds the email address for a forgotten-password request; it must be present and well-formed.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class ForgotPasswordViewModel
{
    [Required(ErrorMessage = "Το πεδίο Email είναι υποχρεωτικό")]
    [EmailAddress]
    public string Email { get; set; }
}
