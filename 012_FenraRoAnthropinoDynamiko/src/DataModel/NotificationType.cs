using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Values run from 0 to 4 in rising order of severity; Question, for a dialog that asks, and DeleteAction, for one that confirms a deletion, come after them.
    /// </summary>
    public enum NotificationType
    {
        [Description("Πληροφοριακό")]
        Info = 0,
        [Description("Επιτυχία")]
        Success = 1,
        [Description("Προειδοποίηση")]
        Warn = 2,
        [Description("Σφάλμα")]
        Error = 3,
        [Description("Σοβαρό Σφάλμα")]
        Fatal = 4,
        [Description("Ερώτηση")]
        Question = 5,
        [Description("Διαγραφή")]
        DeleteAction = 6
    }
}
