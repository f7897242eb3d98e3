/*
 * Holds a required recovery code entered as plain text.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class LoginWithRecoveryCodeViewModel
{
    [Required]
    [DataType(DataType.Text)]
    [Display(Name = "Recovery Code")]
    public string RecoveryCode { get; set; }
}
