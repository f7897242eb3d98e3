/*
 * Report entry whose sub-entries are report entries, posting by default.
 */
#region

using FenraRo.AnthropinoDynamiko.Abstractions;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class ReportMenuItem : ActionMenuItem<ReportMenuItem>
{
    /// <summary>
    /// Hides the inherited IconClass; reads through the base type still see "fas fa-bolt".
    /// </summary>
    public string IconClass { get; set; } = "fas fa-print";
    public bool IsPostRequest { get; set; } = true;
    public ReportPreSendModalComponentType? PreSendModal { get; set; }
    public AbstractFiltersFormRequest CustomFormRequest { get; set; }
}
