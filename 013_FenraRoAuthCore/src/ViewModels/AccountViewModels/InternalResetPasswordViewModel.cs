/*
 * Adds the target user's id to the shared password fields.
 */
namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class InternalResetPasswordViewModel : PasswordFields
{
    public string Id { get; set; }
}
