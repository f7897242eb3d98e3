/*
 * Tells whether identification uses a username and password or a card and PIN.
 */
namespace FenraRo.Auth.Core.Model.Enums;

public enum AtmIdentificationType
{
    UserNamePassword = 1,
    CardPin = 2
}
