/*
 * Identifies which event a notification reports, so the event can be passed or kept as a number.
 * By name the members fall into two runs: the Adeia members at 100–105, and the InAppNotification
 * members at 106–111 for leave, absence and extra-ability requests.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Agnosto = 0 is the default; the request actions start at 100 and each Description is a
    /// message text.
    /// </summary>
    public enum NotificationAction
    {
        /// <summary>
        /// Agnosto has no Description attribute, so reading one for it finds no attribute, unlike
        /// every other member.
        /// </summary>
        Agnosto = 0,
        [Description("Έχετε μια νέα αίτηση Άδειας προς έγκριση")]
        AdeiaProsEgkrisi = 100,
        [Description("H αίτηση Αδείας μου εγκρίθηκε")]
        AdeiaMouEgkrithike = 101,
        [Description("H αίτηση Αδείας μου απορρίφθηκε")]
        AdeiaMouAporrifthike = 102,
        [Description("H αίτηση Αδείας μου ακυρώθηκε")]
        AdeiaMouAkirothike = 103,
        [Description("H αίτηση Αδείας μου έχει αλλαγές")]
        AdeiaMouExeiAllages = 104,
        [Description("Εκκρεμεί η έκδοση απόφασης για μια Αίτηση Αδείας")]
        AdeiaProsEkdosiApofasis = 105,
        /// <summary>
        /// Numbering goes on from 105 without a gap; members are told apart by number, so a new one
        /// needs an unused value such as 112.
        /// </summary>
        [Description("H αίτηση Αδείας προεγκρίθηκε")]
        LeaveRequestInAppNotification_PreApproved = 106,
        [Description("H αίτηση Αδείας εγκρίθηκε")]
        LeaveRequestInAppNotification_Approved = 107,
        [Description("H αίτηση Αδείας απορρίφθηκε")]
        LeaveRequestInAppNotification_Rejected = 108,
        [Description("H αίτηση Απουσίας εγκρίθηκε")]
        AbsenceRequestInAppNotification_Approved = 109,
        [Description("H αίτηση Απουσίας απορρίφθηκε")]
        AbsenceRequestInAppNotification_Rejected = 110,
        [Description("H αίτηση Επιπλέον Δυνατότητας εγκρίθηκε")]
        ExtraAbilityRequestInAppNotification_Approved = 111
    }
}
