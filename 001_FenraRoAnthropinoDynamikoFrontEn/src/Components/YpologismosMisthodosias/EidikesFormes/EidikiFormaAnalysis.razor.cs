/*
 * Backs a Blazor component that edits the analysis lines of a special calculation form. Incoming
 * form data is cast to the analysis type whenever it is set. Permissions combine the editable flag
 * with the template's flags, and totals are summed over the lines. Deleting a line notifies the
 * parent through the callback, while adding a line only re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;
using System.Linq.Expressions;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;

[Layout(typeof(LayoutChooser))]
public partial class EidikiFormaAnalysis
{
    [Parameter]
    public bool IsEditable { get; set; } = true;
    
    private DedomenaEidikisFormasYpologismouDto _dedomenaFormasYpologismou;

    [Parameter]
    public DedomenaEidikisFormasYpologismouDto DedomenaFormasYpologismou
    {
        get => _dedomenaFormasYpologismou;
        set
        {
            _dedomenaFormasYpologismou = value;
            // The as cast leaves the analysis null when the supplied data is a different form
            // type.
            DedomenaFormasAnalysis = value as DedomenaFormasAnalysisDto;
        }
    }
    [Parameter]
    public EventCallback<DedomenaFormasAnalysisDto> OnDedomenaFormasAnalisisChanged { get; set; }
    
    DedomenaFormasAnalysisDto DedomenaFormasAnalysis { get; set; }

    /// <summary>
    /// A null template means no restriction, so IsEditable alone decides; with a template, both
    /// must be true.
    /// </summary>
    public bool AllowAddNewLine => IsEditable && (DedomenaFormasAnalysis.Protypo == null || DedomenaFormasAnalysis.Protypo.AllowAddNewLine);
    public bool AllowEditPoso => IsEditable && (DedomenaFormasAnalysis.Protypo == null || DedomenaFormasAnalysis.Protypo.AllowEditPoso);
    public bool AllowEditPosotita => IsEditable && (DedomenaFormasAnalysis.Protypo == null || DedomenaFormasAnalysis.Protypo.AllowEditPosotita);

    /// <summary>
    /// A missing line list sums to 0 rather than null.
    /// </summary>
    public decimal SumPosotita => DedomenaFormasAnalysis.Analysi?.Sum(x => x.Posotita) ?? 0;
    public decimal SumSinolikoPoso => DedomenaFormasAnalysis.Analysi?.Sum(x => x.SinolikoPoso) ?? 0;

    #region Delete

    async Task<bool> DeleteEggrafiAsync(EggrafiFormasAnalysisDto eggrafi)
    {
            // Removes this exact line, then returns true so the delete completes.
            DedomenaFormasAnalysis.Analysi.Remove(eggrafi);
            await OnDedomenaFormasAnalisisChangedInvoke();
            return true;
    }
    #endregion

    async Task OnDedomenaFormasAnalisisChangedInvoke()
    {
        await OnDedomenaFormasAnalisisChanged.InvokeAsync(DedomenaFormasAnalysis);
    }

    void AddNewAnalisiLine()
    {
        if (!AllowAddNewLine) return;

        // Creates the list on first add, so a form with no lines can start one.
        DedomenaFormasAnalysis.Analysi ??= new();

        DedomenaFormasAnalysis.Analysi.Add(new());

        StateHasChanged();
    }
}
