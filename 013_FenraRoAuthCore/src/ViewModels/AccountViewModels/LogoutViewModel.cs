/*
 * Carries the sign-out id for a logout request.
 */
namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class LogoutViewModel
{
    public string SignOutId { get; set; }
}
