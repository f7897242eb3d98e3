/*
 * Holds a directory user's identifiers, organizational unit, email and name parts.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class LdapUserDto
{
    public string UserId { get; set; }
    public string UserName { get; set; }
    public string DistinguishedName { get; set; }
    public string OrganizationalUnit { get; set; }
    public string Email { get; set; }


    public string FirstName { get; set; }
    public string LastName { get; set; }

    /// <summary>
    /// Puts the last name before the first name with one space between them; null parts count as
    /// empty, so two null names give a single space.
    /// </summary>
    public string FullName
    {
        get { return LastName + " " + FirstName; }
    }
}
