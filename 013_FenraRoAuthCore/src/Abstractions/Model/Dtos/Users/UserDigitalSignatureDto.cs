/*
 * Describes one digital-signature account linked to a user: the signing system, username, expiry
 * date and an active flag. Greek display labels name the fields in the UI.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Abstractions.Model.Dtos.Users;

public class UserDigitalSignatureDto
{
    public int Id { get; set; }

    [Display(Name = "Ενεργή")]
    public bool IsActive { get; set; }

    [Display(Name = "Σύστημα Ψηφιακής Υπογραφής")]
    public DigitalSignaturesSystem DigitalSignatureSystem { get; set; }

    /// <summary>
    /// Display text for DigitalSignatureSystem, set separately and not derived here.
    /// </summary>
    public string DigitalSignatureSystemPerigrafi { get; set; }

    [Display(Name = "Username")]
    public string Username { get; set; }

    /// <summary>
    /// Null means no expiry date is recorded.
    /// </summary>
    [Display(Name = "Ημερομηνία Λήξης")]
    public DateTime? ImmerominiaLiksis { get; set; }

    public string UserId { get; set; }
    public string Password { get; set; }
}
