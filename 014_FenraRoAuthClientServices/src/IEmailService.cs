/*
 * Declares an interface with no members, so any class satisfies it.
 */
namespace FenraRo.Auth.Client.Services;

public interface IEmailService
{
}
