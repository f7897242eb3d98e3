/*
 * Holds the full editable record of one application user, with its validation rules. Identity,
 * contact, address, tax and lockout details sit beside lists of role ids, external logins, cards
 * and digital signatures. Data annotations enforce required fields and maximum lengths when the
 * model is validated. Display labels and error messages are in Greek.
 */
using FenraRo.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Abstractions.Model.Dtos.Users;

public class AppUserDetailDto : IDetailDto<string>
{
    /// <summary>
    /// Starts all four collections empty so callers can add to them or iterate them without a null
    /// check, unless a caller later assigns null.
    /// </summary>
    public AppUserDetailDto()
    {
        RoleIds = new List<string>();
        ExternalLogins = new List<ApplicationUserLoginDto>();
        ApplicationUserCards = new List<ApplicationUserCardDto>();
        UserDigitalSignatures = new List<UserDigitalSignatureDto>();
    }

    public string Id { get; set; }
    public string UserName { get; set; }

    /// <summary>
    /// Required fails on null, empty or whitespace-only text and reports the given Greek message in
    /// place of the default one.
    /// </summary>
    [Required(ErrorMessage = "To πεδίο είναι απαραίτητο")]
    public string FirstName { get; set; }

    [Required(ErrorMessage = "To πεδίο είναι απαραίτητο")]
    public string LastName { get; set; }

    [Required(ErrorMessage = "To πεδίο είναι απαραίτητο")]
    [EmailAddress]
    public string Email { get; set; }

    public bool IsEnabled { get; set; }
    public bool EmailConfirmed { get; set; }

    [Required(ErrorMessage = "To πεδίο είναι απαραίτητο")]
    public DateTime DateRegistered { get; set; }

    [Required(ErrorMessage = "To πεδίο είναι απαραίτητο")]
    public int OrganizationId { get; set; }
    public string OrganizationPosition { get; set; }

    /// <summary>
    /// Optional link to a further record; null means none is set.
    /// </summary>
    public int? ErgazomenosId { get; set; }

    public bool LockoutEnabled { get; set; }
    public DateTimeOffset? LockoutEnd { get; set; }
    public bool TwoFactorEnabled { get; set; }
    /// <summary>
    /// MaxLength counts characters, so for example a six-character value fails this five-character
    /// limit.
    /// </summary>
    [MaxLength(5)]
    public string TinCountryCode { get; set; }

    /// <summary>
    /// Ten characters is the upper bound for the Tin value; a longer value fails with the custom
    /// Greek message shown.
    /// </summary>
    [MaxLength(10, ErrorMessage = "Έχεται υπερβεί το ανώτατο όριο χαρακτήρων για το πεδίο ΑΦΜ")]
    public string Tin { get; set; }
    [MaxLength(10)]
    public string Adt { get; set; }
    public string PhoneNumber { get; set; }
    [MaxLength(4)]
    public string AddressCountry { get; set; }
    [MaxLength(200)]
    public string AddressCity { get; set; }
    [MaxLength(10)]
    public string AddressZip { get; set; }
    [MaxLength(800)]
    public string Address { get; set; }
    public string LegalName { get; set; }
    public string FathersName { get; set; }
    public string MothersName { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public DateTime? LastLoginDate { get; set; }
    public PersonType PersonType { get; set; }

    /// <summary>
    /// Plain-text password carried with the user data, kept apart from the other fields.
    /// </summary>
    public string CreationPassword { get; set; }

    /// <summary>
    /// Holds role identifiers only, not role objects.
    /// </summary>
    public List<string> RoleIds { get; set; }
    public List<ApplicationUserLoginDto> ExternalLogins { get; set; }
    public List<ApplicationUserCardDto> ApplicationUserCards { get; set; }
    public List<UserDigitalSignatureDto> UserDigitalSignatures { get; set; }
}
