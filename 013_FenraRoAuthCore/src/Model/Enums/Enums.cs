/*
 * Groups the enums for dynamic field types and for notification delivery, direction, jobs, sending
 * and channels. Each member carries a Greek or English display name that ToDescription reads.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

/// <summary>
/// Undefined is 0, so an unset MetaTypeEnum reads as Undefined.
/// </summary>
public enum MetaTypeEnum
{
    [Display(Name = "('Αγνωστο)")]
    Undefined = 0,

    [Display(Name = "Κείμενο")]
    String = 1,

    [Display(Name = "Λίστα μίας επιλογής")]
    Select = 2,

    [Display(Name = "Λίστα πολλαπλών επιλογής")]
    MultiSelect = 3,

    [Display(Name = "Αριθμός")]
    Number = 4,

    [Display(Name = "Ημερομηνία")]
    Date = 5,

    [Display(Name = "Ημερομηνία και Ώρα")]
    DateTime = 6,

    [Display(Name = "Δυναμικό Πεδίο(Βάση)")]
    Dynamic = 7,

    [Display(Name = "Κείμενο Πολλαπλές γραμμές")]
    StringMultiLine = 8,

    [Display(Name = "Checkbox")]
    Checkbox = 9,

    [Display(Name = "AuthProviderTypes")]
    AuthProviderTypes = 10
}

public enum NotificationDeliveryStatus
{
    [Display(Name = "Στάλθηκε")]
    Send = 1,

    [Display(Name = "Απέτυχε")]
    Failed = 2,

    [Display(Name = "Παραδόθηκε")]
    Delivered = 3,
}

public enum NotificationDirection
{
    [Display(Name = "Εισερχόμενο")]
    Ingoing = 1,

    [Display(Name = "Εξερχόμενο")]
    Outgoing = 2,
}

/// <summary>
/// Job states are given explicit numbers 1 to 7, so the stored value of each state does not depend
/// on the order of declaration.
/// </summary>
public enum NotificationJobStatus
{
    [Display(Name = "Νέο")]
    Neo = 1,

    [Display(Name = "Προς Αποστολή")]
    ProsApostoli = 2,

    [Display(Name = "Ολοκληρώθηκε")]
    Oloklirothike = 3,

    [Display(Name = "Ολοκληρώθηκε με σφάλματα")]
    OloklirothikeMeSfalmata = 4,

    [Display(Name = "Σφάλμα")]
    Error = 5,

    [Display(Name = "Προς Δημιουργία Ειδοποιήσεων")]
    ProsDimiourgiaNotifications = 6,

    [Display(Name = "Με Δημιουργημένες Ειδοποιήσεις")]
    WithCreatedNotifications = 7,
}

public enum NotificationJobType
{
    [Display(Name = "Αποστολή σύμφωνα με τα Groups")]
    SendToGroups = 1,

    [Display(Name = "Αποστολή σύμφωνα με τα Καταχωρημένα NotificationItems")]
    SendAccordingToNotificationItems = 2,

    [Display(Name = "Αποστολή σύμφωνα με τα DmsSplitFile")]
    SendAccordingToDmsSplitFile = 3,
}

/// <summary>
/// NewPending is 0, so a newly created NotificationSendStatus defaults to it, unlike the other
/// notification enums, which start at 1.
/// </summary>
public enum NotificationSendStatus
{
    [Display(Name = "Νέο")]
    NewPending = 0,

    [Display(Name = "Σε Επεξεργασία")]
    ToBeSend = 1,

    [Display(Name = "Απεσταλμένο")]
    Send = 2,

    [Display(Name = "Αποτυχία Αποστολής")]
    Failed = 3,
}

/// <summary>
/// Uses one bit per channel so that values can be combined: Email | Sms is 3, and all three
/// together make 7. ToDescription returns an empty string for such combinations because their name
/// matches no field, and it does the same for 0, which has no member.
/// </summary>
[Flags]
public enum NotificationType
{
    /// <summary>
    /// Description holds HTML icon markup, while Name holds the text label.
    /// </summary>
    [Display(Name = "E-mail", Description = "<i class='far fa-envelope'></i>")]
    Email = 0b_0000_0001,

    [Display(Name = "Μήνυμα Κινητού", Description = "<i class='far fa-comment-alt'></i>")]
    Sms = 0b_0000_0010,

    [Display(Name = "Έντυπη Ενημέρωση", Description = "<i class='far fa-sticky-note'></i>")]
    Paper = 0b_0000_0100
}
