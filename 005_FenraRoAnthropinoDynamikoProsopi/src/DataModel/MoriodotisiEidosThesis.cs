/*
 * Level of a post in the scoring scheme: section, directorate or general directorate, numbered 1
 * to 3 in rising rank.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum MoriodotisiEidosThesis
    {
        [Description("Τμήμα")]
        Tmimatos = 1,
        [Description("Διεύθυνση")]
        Dieuthinsis = 2,
        [Description("Γενική Διεύθυνση")]
        GenikisDieuthinsis = 3
    }
}
