/*
 * Adds a password and an email-confirmed flag to the AppUserDto fields.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class CreateApplicationUserDto : AppUserDto
{
    public bool IsEmailConfirmed { get; set; }
    public string Password { get; set; }
}
