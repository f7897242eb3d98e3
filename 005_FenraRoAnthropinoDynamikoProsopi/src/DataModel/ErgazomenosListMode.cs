/*
 * Modes of the employee list: default, selection, editing, or selection inside a modal window.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ErgazomenosListMode
    {
        /// <summary>
        /// Default is 0, so a list whose mode was never set reads as Default.
        /// </summary>
        [Description("Προεπιλογή")]
        Default = 0,
        [Description("Επιλογή")]
        Select = 1,
        [Description("Επεξεργασία")]
        EditMode = 2,
        [Description("Επιλογή σε Παράθυρο")]
        ForModalSelection = 3
    }
}
