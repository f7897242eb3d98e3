/*
 * Contract for user view models that exposes a string id, names, contact details and a tax number.
 */
namespace FenraRo.Auth.Core.ViewModels;

public interface IUserViewModel
{
    string Id { get; set; }
    string UserName { get; set; }
    string Email { get; set; }
    string FirstName { get; set; }
    string LastName { get; set; }
    string PhoneNumber { get; set; }
    string Tin { get; set; }
}
