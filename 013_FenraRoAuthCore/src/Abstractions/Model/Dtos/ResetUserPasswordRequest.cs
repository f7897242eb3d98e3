/*
 * Carries a request to reset a user's password, with an optional new password.
 */
namespace FenraRo.Auth.Core.Abstractions.Model.Dtos;

public class ResetUserPasswordRequest
{
    public string UserId { get; set; }
    public bool isNewPasswordProvided { get; set; }
    public string NewPassword { get; set; }
}
