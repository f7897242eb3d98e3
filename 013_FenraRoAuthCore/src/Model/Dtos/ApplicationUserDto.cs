/*
 * Plain data shapes for user records, with no logic. ApplicationUserCardDto ties a card entry to a
 * user through UserId, which is the only required field; its strings are capped by MaxLength.
 * ApplicationUserLoginDto holds an external login keyed by provider and provider key.
 * AppUserBasicDto gives a compact user summary.
 */
using FenraRo.Core.Models;
using FenraRo.Auth.Core.Model.Enums;
using System;
using System.ComponentModel.DataAnnotations;


namespace FenraRo.Auth.Core.Model.Dtos;
public class ApplicationUserCardDto : IDto
{
    public int Id { get; set; }

    public bool IsActive { get; set; }

    [MaxLength(250)]
    public string? Perigrafi { get; set; }

    [MaxLength(1000)]
    public string? ArithmosKartas { get; set; }

    [MaxLength(450)]
    [Required]
    public string UserId { get; set; }

    public int AccessFailedCount { get; set; }

    public DateTime? LastLoginDate { get; set; }
}

public class ApplicationUserLoginDto
{
    /// <summary>
    /// The null! initialisers only silence nullable warnings; a new instance still holds null in
    /// all four properties until they are set.
    /// </summary>
    public virtual string LoginProvider { get; set; } = null!;
    public virtual string ProviderKey { get; set; } = null!;
    public virtual string ProviderDisplayName { get; set; } = null!;
    public virtual string UserId { get; set; } = null!;
}

public class AppUserBasicDto
{
    public string UserId { get; set; }
    public string UserName { get; set; }

    public string FullName { get; set; }

    public int? ErgazomenosId { get; set; }

    public int? OrganizationId { get; set; }
}
