/*
 * Blazor page that lists records through BaseList and deletes one on request, using an injected
 * HTTP service for both. LoadSubset replaces Subset with the service's answer to the current
 * SubsetRequest. Delete acts on IdToDelete, clears it, then reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using System.Security.Claims;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.Core.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoEidikisFormasAnalysis;
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/ProtypoEidikisFormasAnalysis")]
public partial class ProtypoEidikisFormasAnalysisList : BaseList<ProtypoEidikisFormasAnalysiListDto>
{
    [Inject]
    public ProtypoEidikisFormasAnalysisHttpService ProtypoEidikisFormasAnalysisHttpService { get; set; }
    /// <summary>
    /// Delete calls the service only when this holds a value.
    /// </summary>
    public int? IdToDelete { get; set; }
    public List<Pair<EidikiFormaYpologismou, string>> EidikiFormaYpologismouPairs { get; set; }
    protected override void OnInitialized()
    {
        // Built once at initialization from the enum's descriptions, so the pairs stay fixed while
        // the page lives.
        EidikiFormaYpologismouPairs = EnumHelper.GetDescriptionsListEnum<EidikiFormaYpologismou>();
    }
    public override async Task LoadSubset()
    {
        Subset = await ProtypoEidikisFormasAnalysisHttpService.GetListSubset(SubsetRequest);
    }

    public async Task Delete()
    {
        if (IdToDelete.HasValue)
            await ProtypoEidikisFormasAnalysisHttpService.Delete(IdToDelete.Value);

        // Cleared even when nothing was deleted, so calling Delete again does nothing until a new
        // id is set.
        IdToDelete = null;
        // The grid is reloaded after the awaited delete, so the removed row no longer shows.
        ReloadGridData();
        StateHasChanged();
    }
}
