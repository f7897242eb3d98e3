/*
 * List-row shape of a notification group. It mirrors the detail DTO's display fields and length
 * limits, but has a plain Id and leaves out the claim types, the admin-only flag and the roles.
 */
using FenraRo.Auth.Core.Model.Enums;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationGroupListDto : IListDto
{
    public int Id { get; set; }

    [MaxLength(500)]
    public string Perigrafi { get; set; }

    public string? ExtraInfoForSubscribers { get; set; }

    [MaxLength(1500)]
    public string? PerigrafiPath { get; set; }

    public string? GroupIcon { get; set; }

    [MaxLength(450)]
    public string NotificationGroupKey { get; set; }

    public NotificationType SupportedTypes { get; set; }

    public NotificationType DefaultSupportedTypes { get; set; }

    public bool CanUnSubscribe { get; set; }
}
