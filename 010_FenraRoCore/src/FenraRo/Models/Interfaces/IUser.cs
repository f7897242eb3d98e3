/*
 * Minimal user contract exposing a settable full name and email.
 */
namespace FenraRo.Models.Interfaces
{
    public interface IUser
    {
        string FullName { get; set; }
        string Email { get; set; }
    }
}
