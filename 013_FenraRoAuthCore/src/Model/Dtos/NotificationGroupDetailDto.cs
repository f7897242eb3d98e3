/*
 * Detail shape of a notification group, together with an extension for one subscriber.
 * NotificationGroupDetailDto keeps Id as an alias of NotificationGroupId, so both names read and
 * write the same stored value. NotificationGroupSubscriberDto adds the subscriber's id, its
 * blocking and confirmation flags, and its enabled NotificationType values on top of the group
 * fields.
 */
using FenraRo.Auth.Core.Model.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationGroupDetailDto : IDetailDto
{
    /// <summary>
    /// Id has no backing field of its own: setting Id to 7 makes NotificationGroupId 7, and the
    /// reverse also holds.
    /// </summary>
    public int Id
    {
        get { return NotificationGroupId; }
        set { NotificationGroupId = value; }
    }
    public int NotificationGroupId { get; set; }

    [MaxLength(500)]
    public string Perigrafi { get; set; }

    public string? ExtraInfoForSubscribers { get; set; }

    [MaxLength(1500)]
    public string? PerigrafiPath { get; set; }

    public string? GroupIcon { get; set; }

    [MaxLength(450)]
    public string NotificationGroupKey { get; set; }

    [MaxLength(1000)]
    public string? RequiredClaimTypes { get; set; }

    public NotificationType SupportedTypes { get; set; }

    public NotificationType DefaultSupportedTypes { get; set; }

    public bool CanUnSubscribe { get; set; }

    public bool ShowGroupOnlyInAdmin { get; set; }

    public List<NotificationGroupRoleDto> GroupsRoles { get; set; }
}

public class NotificationGroupSubscriberDto : NotificationGroupDetailDto
{
    public int NotificationSubscriberId { get; set; }
    public bool IsBlockedForBounced { get; set; }
    public bool IsSubscriptionConfirmed { get; set; }
    public bool IsMobilePhoneConfirmed { get; set; }
    public NotificationType SubscriberEnabledTypes { get; set; }
}
