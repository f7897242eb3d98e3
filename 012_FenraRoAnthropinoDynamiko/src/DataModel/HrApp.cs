using System;
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Flags enum: values are powers of two so they can be combined, e.g. Prosopiko | Misthodosia =
    /// 6; Unknown (0) names no app.
    /// </summary>
    [Flags]
    public enum HrApp
    {
        [Description("Άγνωστη")] Unknown = 0,
        [Description("Οργανόγραμμα")] Organogramma = 1, 
        [Description("Προσωπικό")] Prosopiko = 2, 
        [Description("Μισθοδοσία")] Misthodosia = 4, 
        [Description("Χειριστής Αδειών")] LeaveOperatorApp = 8,
        [Description("Work Cloud")] WorkCloud = 16,
        [Description("Work Related")] WorkRelated = 32,
        [Description("Ωράρια SLA")] SlaWorkTimes = 64,
        Prd = 128,
        [Description("Πληροφορική")] Pliroforiki = 256,
        [Description("Ψηφιακή Μετάβαση")] PsifiakiMetavoli = 512,
    }
}
