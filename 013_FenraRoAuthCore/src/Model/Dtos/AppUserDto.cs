/*
 * Carries a user's names, person type, tax number, email and role names on top of the members of
 * AppUserBasicDto.
 */
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Model.Dtos;

public class AppUserDto : AppUserBasicDto
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string LegalName { get; set; }
    public PersonType PersonType { get; set; }
    public string Tin { get; set; }
    public string Email { get; set; }

    public string[] Roles { get; set; }
}
