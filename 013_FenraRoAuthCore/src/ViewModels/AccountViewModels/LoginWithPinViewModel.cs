/*
 * Holds the state of a PIN login screen: client credentials, user identity, the PIN, lockout
 * details and an error message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class LoginWithPinViewModel
{
    public string ClientId { get; set; }
    public string ClientSecret { get; set; }
    public string Onomateponimo { get; set; }
    public string Username { get; set; }

    [Required(ErrorMessage = "To Πεδίο Κωδικός είναι υποχρεωτικό")]
    [DataType(DataType.Password)]
    public string Pin { get; set; }

    public int? LoginAttemptsLeft { get; set; }
    public bool IsUserLockedOut { get; set; }
    public DateTime? LockedOutEnd { get; set; }

    /// <summary>
    /// True only when Username, ClientId and ClientSecret are all non-empty. For example, with a
    /// username and client id but an empty secret it returns false.
    /// </summary>
    public bool IsCardHitted => !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(ClientId) && !string.IsNullOrEmpty(ClientSecret);

    /// <summary>
    /// Set separately; not derived from Pin.
    /// </summary>
    public bool IsPinSetted { get; set; }
    public string ErrorMessage { get; set; }
}
