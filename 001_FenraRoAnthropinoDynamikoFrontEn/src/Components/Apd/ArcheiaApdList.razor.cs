/*
 * Shows a paged, sortable grid of APD file records, filtered by a payroll calculation when one is
 * given, with import and delete actions. The base list class drives paging: it builds
 * SubsetRequest from the initial sorts and filters, and this class's LoadSubset fills Subset
 * through the HTTP service. Dropdown lists come from enum descriptions and from payroll groups
 * fetched once at startup. Deleting uses IdToDelete, set before DeleteRow runs, and then reloads
 * the grid.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/ArcheiaApd")]
public partial class ArcheiaApdList : BaseList<ApdArcheioListDto>
{
    #region Parameters

    [Inject]
    public ApdArcheiaHttpService ArcheiaApdHttpService { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; }

    [Parameter]
    public int? YpologismosMisthodosiasId { get; set; }

    #endregion

    #region Properties

    // Pairs

    public List<Pair<int, string>> ApdPeriodosDilosisPairs { get; set; } = null;

    public List<Pair<int, string>> ApdKatigoriaPairs { get; set; } = null;

    public List<Pair<int, string>> ApdTyposDilosisPairs { get; set; } = null;

    public List<Pair<int, string>> OmadesMisthodosiasPairs { get; set; } = null;

    public int? IdToDelete { get; set; }

    public bool ImportApdFileModalOpen { get; set; } = false;

    /// <summary>
    /// Kept inside SubsetRequest's filters as text, so the grid request carries it; the getter
    /// parses it back to a nullable int.
    /// </summary>
    public int? ArithmosYpovolisFilter
    {
        get => SubsetRequest?.GetFilterSingle<int?>("ArithmosYpovolis", true);
        set => SubsetRequest.SetFilter("ArithmosYpovolis", value?.ToString());
    }

    #endregion

    #region LifeCycle

    protected override async Task OnInitializedAsync()
    {
        InitialSorts = new List<PropertySort>() {
            new PropertySort("HmerominiaYpobolis", true),
        };

        // Without the route value no initial filter is set here, so every record is listed.
        if (YpologismosMisthodosiasId.HasValue)
        {
            InitialFilters = new List<PropertyFilter>() {
                new PropertyFilter ("ypologismosMisthodosiasId", YpologismosMisthodosiasId.ToString() )
            };
        }

        ApdPeriodosDilosisPairs = EnumHelper.GetDescriptionsList<ApdPeriodosDilosis>();
        ApdKatigoriaPairs = EnumHelper.GetDescriptionsList<ApdKatigoria>();
        ApdTyposDilosisPairs = EnumHelper.GetDescriptionsList<ApdTyposDilosis>();
        // The only awaited startup step; until it finishes this list is still null.
        OmadesMisthodosiasPairs = await PairsHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
    }

    #endregion

    #region Methods

    public override async Task LoadSubset()
    {
        // Passes the current request's paging, sorting and filters to the service's
        // "GetListSubset" action and replaces Subset with the result.
        this.Subset = await this.ArcheiaApdHttpService.GetSubset<ApdArcheioListDto>(this.SubsetRequest, "GetListSubset");
    }

    public void OnImportApdFileClicked()
    {
        ImportApdFileModalOpen = true;
    }

    private void onCloseImportApdFileClicked()
    {
        ImportApdFileModalOpen = false;
    }

    private async Task DeleteRow()
    {
        // With no row chosen the call does nothing.
        if (IdToDelete.HasValue)
        {
            await this.ArcheiaApdHttpService.Delete(IdToDelete.Value);
            // Cleared before reloading so a repeated call cannot delete the same record twice.
            IdToDelete = null;
            this.ReloadGridData();
        }
    }

    #endregion
}
