/*
 * List-row shape of a notification subscriber with the same fields as the detail DTO. The file
 * also holds SubscribeDetailDto, which names a group and the NotificationType values a subscriber
 * enables for it.
 */
using FenraRo.Auth.Core.Model.Enums;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationSubscriberListDto : IListDto
{
    public int Id { get; set; }

    public bool IsBlockedForBounced { get; set; }

    public bool IsSubscriptionConfirmed { get; set; }

    public bool IsMobilePhoneConfirmed { get; set; }

    public string Eponimia { get; set; }


    public string? TaxidromikiDiefthynsi { get; set; }


    public string? MobilePhone { get; set; }

    public string? Email { get; set; }

    /// <summary>
    /// SubscriberUniqueCode is nullable; GetNotificationItemsRequest has a field of the same name.
    /// </summary>
    public string? SubscriberUniqueCode { get; set; }
    
    public NotificationType EnabledTypes { get; set; }

    /// <summary>
    /// Teporary have  this type to easy migrate old notifications
    /// </summary>
    public string? UserId { get; set; }

    public int NotificationGroupId { get; set; }
}

public class SubscribeDetailDto
{
    public int NotificationGroupId { get; set; }
    public NotificationType SubscriberEnabledTypes { get; set; }
}
