/*
 * Shows one employee's grouped retroactive totals as a paged list built on BaseList, and opens a
 * details modal for a chosen row. The ErgazomenosId parameter becomes an initial filter in
 * OnInitialized, which Blazor runs before OnInitializedAsync. OnInitializedAsync then builds the
 * state service and the Katastaseis and Typoi lists before the base class initializes. The modal
 * handlers share AnadromikaStateService and IsViewModalOpen.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
public partial class AnadromikaErgazomenoiGroupedSynola : BaseList<AnadromikoErgazomenosGroupedSynolaListDto>
{
    [Parameter] public int ErgazomenosId { get; set; }
    [Inject] public AnadromikaHttpService AnadromikaHttpService { get; set; }
    [Inject] public PairsMisthodosiaHttpService PairsHttpService { get; set; }
    [Inject] public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
    [Inject] public NavigationManager NavManager { get; set; }
    [Inject] public ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; set; }
    [Inject] public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; }
    [Inject] public IToaster Toast { get; set; }
    /// <summary>
    /// Not injected, so it is null until OnInitializedAsync builds it, and both modal handlers
    /// dereference it.
    /// </summary>
    public AnadromikaStateService AnadromikaStateService { get; set; }
    [Inject]public IMisthodosiaAppStateService appStateSrv { get; set; }
    public bool IsViewModalOpen { get; set; }

    public List<Pair<int, string>> Katastaseis { get; set; }
    public List<Pair<int, string>> Typoi { get; set; }
    
    public int? SelectedKatastasi { get; set; }
    public int? SelectedTypos { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // The id is sent as a string, so an unset parameter still adds a filter with the value
        // "0".
        InitialFilters.Add(new PropertyFilter("ErgazomenosId",ErgazomenosId.ToString()));
    }

    protected override async Task OnInitializedAsync()
    {
        AnadromikaStateService = new AnadromikaStateService(
            AnadromikaHttpService,
            PairsHttpService,
            MisthodosiaSignalrService,
            ErgazomenosHttpService,
            EidosMisthodosiasHttpService,
            NavManager,
            appStateSrv,
            false
        );
        Katastaseis = EnumHelper.GetDescriptionsList<KatastasiAnadromikouErgazomenou>();
        Typoi =EnumHelper.GetDescriptionsList<TyposAnadromikon>();
        // The base call comes last, so the state service and both lists already exist before it
        // runs.
        await base.OnInitializedAsync();
    }

    public override async Task LoadSubset()
    {
        // With an ErgazomenosId of 0 or below no request is made, and Subset keeps whatever value
        // it had before.
        if (ErgazomenosId > 0)
        {
            Subset = await AnadromikaHttpService.GetAnadromikaErgazomenoiGroupedSynolaSubset(SubsetRequest);
        }
    }

    public async Task OnDetailsModalOpen(int ergazomenosId,int anadromikoErgazomenosId)
    {
        // Anadromiko is set before EditErgaszomenosAnadromiko is awaited, and the modal flag is
        // raised only after both awaits finish.
        AnadromikaStateService.Anadromiko = await AnadromikaHttpService.GetByAnadromikoErgazomenosId(anadromikoErgazomenosId);
        await AnadromikaStateService.EditErgaszomenosAnadromiko(ergazomenosId, anadromikoErgazomenosId);
        IsViewModalOpen = true;
        StateHasChanged();
    }
    
    public void OnDetailsModalClose()
    {
        ReloadGridData();
        IsViewModalOpen = false;
        // Anadromiko is cleared on close, so the next open loads it again from the server.
        AnadromikaStateService.Anadromiko = null;
    }
}
