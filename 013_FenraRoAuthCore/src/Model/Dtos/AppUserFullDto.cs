/*
 * Extends AppUserDto with address fields, parents' names and a date of birth that stays null when
 * unknown.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class AppUserFullDto : AppUserDto
{
    public string Adt { get; set; }
    public string AddressCountry { get; set; }
    public string AddressCity { get; set; }
    public string AddressZip { get; set; }

    public string Address { get; set; }
    public string FathersName { get; set; }
    public string MothersName { get; set; }
    public DateTime? DateOfBirth { get; set; }
}
