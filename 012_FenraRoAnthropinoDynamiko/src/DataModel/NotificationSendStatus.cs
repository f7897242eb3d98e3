/*
 * Two send outcomes with Greek Description text; neither is 0, so the default value matches
 * neither.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum NotificationSendStatus
    {
        [Description("Απεστάλη")]
        SendSuccess = 1,
        [Description("Αποτυχία αποστολής ή αποθήκευσης")]
        SendOrSaveFailed = 2,
    }
}
