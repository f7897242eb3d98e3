/*
 * Socket security modes, numbered implicitly from None at 0 to StartTlsWhenAvailable at 4.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum SecureSocketOptionsEnum
{
    None,
    Auto,
    SslOnConnect,
    StartTls,
    StartTlsWhenAvailable
}
