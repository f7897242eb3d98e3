/*
 * Kinds of target a notification can be addressed to, numbered 1 to 5; Unknown = 0 is the default,
 * and each has a Greek label.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum NotificationRecipientType
    {
        [Description("Άγνωστο")] Unknown = 0,
        [Description("Χρήστης")] User = 1,
        [Description("Ρόλος")] Role = 2,
        [Description("Μονάδα")] Monada = 3,
        [Description("Εργαζόμενος")] Ergazomenos = 4,
        [Description("Θέση")] Thesi = 5,
    }
}
