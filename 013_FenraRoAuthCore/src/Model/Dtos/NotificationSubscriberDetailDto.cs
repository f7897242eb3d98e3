/*
 * Detail shape of a notification subscriber. The file also holds SubscriberEmailUpdateDto, which
 * names one subscriber, one notification item and a new email string;
 * MassSubscribersEmailUpdateDto sends these in bulk.
 */
using FenraRo.Auth.Core.Model.Enums;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationSubscriberDetailDto : IDetailDto
{
    public int Id { get; set; }

    public bool IsBlockedForBounced { get; set; }

    public bool IsSubscriptionConfirmed { get; set; }

    public bool IsMobilePhoneConfirmed { get; set; }

    public string Eponimia { get; set; }

    public string? TaxidromikiDiefthynsi { get; set; }


    public string? MobilePhone { get; set; }

    public string? Email { get; set; }

    public string? SubscriberUniqueCode { get; set; }

    public NotificationType EnabledTypes { get; set; }

    /// <summary>
    /// Teporary have  this type to easy migrate old notifications
    /// </summary>
    public string? UserId { get; set; }

    /// <summary>
    /// NotificationGroupId is a single int, so each subscriber row refers to exactly one group.
    /// </summary>
    public int NotificationGroupId { get; set; }
}

public class SubscriberEmailUpdateDto
{
    public int SubscriberId { get; set; }
    public int NotificationItemId { get; set; }

    public string SubscriberEmail { get; set; }
}
