/*
 * Blazor list component that pages `KlimakioApofasiDto` records through `BaseList`, scoped either
 * to one employee or to one calculation. `OnInitialized` checks that exactly one scope id is
 * given, then seeds the initial sort and filter. `LoadSubset` sends the base class's
 * `SubsetRequest` to `YpologismosHttpService`. The delete, upload and edit handlers tell the
 * parent through the event callbacks and then reload the grid. `SelectedForEdit`, `IdToDelete` and
 * `IsUploadApofasiModalOpen` hold the state these handlers read and reset.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class ApofaseisKlimakionList : BaseList<KlimakioApofasiDto>
{
    #region PARAMETERS
    [Parameter]
    public int? ErgazomenosId { get; set; }

    [Parameter]
    public int? YpologismosProsopikouId { get; set; }

    [Parameter]
    public bool IsInMisthodosia { get; set; }

    [Parameter]
    public bool HasMiEnergopoiimenesApoFaseisKlimakiou { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }

    [Parameter]
    public EventCallback<KlimakioApofasiDto> OnApofasiUpdated { get; set; }

    [Parameter]
    public EventCallback OnApofasiCreatedUpdatedOrDeleted { get; set; }

    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }

    [Parameter]
    public bool CanMisthodosiaEditApofaseis { get; set; }
    #endregion

    #region INJECTED SERVICES
    [Inject] private FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.YpologismosHttpService _ypologismosHttpService { get; set; }
    #endregion

    #region FIELDS
    public KlimakioApofasiDto SelectedForEdit { get; set; }
    public int? IdToDelete { get; set; }
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Keeps only documents whose `DmsDomainType` equals the `ApofasiKlimakiou` name; it yields
    /// null rather than an empty list when `Eggrafa` is null.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaApofaseonKlimakiou => Eggrafa?
        .Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.ApofasiKlimakiou.Name)
        .ToList();
    #endregion

    #region UPLOAD FILE
    public bool IsUploadApofasiModalOpen { get; set; }
    #endregion

    #region SELECTS
    public List<Pair<int, string>> LogoiApoktisis { get; set; }
    #endregion

    #region VIEW MODELS
    /// <summary>
    /// A new menu is built on each read; its one entry opens the upload modal.
    /// </summary>
    private List<ActionMenuItem> Actions => new List<ActionMenuItem>()
        {
            new ActionMenuItem()
            {
                Section = "Ενέργειες",
                SubSectionList = new List<ActionMenuItem>
                {
                    new ActionMenuItem { Section = "Ανέβασμα Αρχείου Απόφασης", OnItemClicked = (o) => { OnUploadApofasiFileClicked(); } },
                }
            }
        };
    #endregion

    #region EVENT HANDLERS
    private void OnUploadApofasiFileClicked()
    {
        IsUploadApofasiModalOpen = true;
    }
    #endregion

    #region INIT
    protected override void OnInitialized()
    {
        // Together with the next check, this requires exactly one scope id: passing neither or
        // both throws before any filter is added.
        if (!ErgazomenosId.HasValue && !YpologismosProsopikouId.HasValue)
            throw new Exception("One of Parameters ErgazomenosId, YpologismosProsopikouId must have value");

        if (ErgazomenosId.HasValue && YpologismosProsopikouId.HasValue)
            throw new Exception("Only one of Parameters ErgazomenosId, YpologismosProsopikouId must have value");

        LogoiApoktisis = EnumHelper.GetDescriptionsList<LogosApoktisisKlimakiouVathmou>();

        // Rows are first ordered by `ImerominiaIschyos`, with the sort flag set to true.
        InitialSorts = new List<PropertySort>()
        {
            new PropertySort("ImerominiaIschyos", true)
        };

        // The filter value is the id as text, so `ErgazomenosId` 42 becomes the filter
        // ("ErgazomenosId", "42").
        if (ErgazomenosId.HasValue)
            InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.Value.ToString()));

        // A calculation scope filters on `YpologismosCreatedId`, not on a property with the
        // parameter's own name.
        if (YpologismosProsopikouId.HasValue)
            InitialFilters.Add(new PropertyFilter("YpologismosCreatedId", YpologismosProsopikouId.Value.ToString()));
    }

    #endregion

    #region OVERRIDES
    public override async Task LoadSubset()
    {
        Subset = await _ypologismosHttpService.GetApofaseisKlimakionSubset(SubsetRequest);
    }
    #endregion

    #region PROTECTED
    public async Task DeleteApofasiKlimakiou()
    {
        // A null `IdToDelete` skips the service call and the parent notification, but the id is
        // still cleared and the grid still reloaded.
        if (IdToDelete is not null)
        {
            await _ypologismosHttpService.DeleteKlimakioApofasi(IdToDelete.Value);
            if (OnApofasiCreatedUpdatedOrDeleted.HasDelegate)
                await OnApofasiCreatedUpdatedOrDeleted.InvokeAsync();
        }

        // Clearing the id means a repeated call cannot delete the same record again.
        IdToDelete = null;
        ReloadGridData();
    }

    private void OnFileUploaded()
    {
        // The modal is closed before the reload so the grid refreshes without the dialog open.
        IsUploadApofasiModalOpen = false;
        ReloadGridData();
    }

    private async Task OnApofasiUpdateCompleted(KlimakioApofasiDto klimakioApofasi)
    {
        // The record is replaced only when an edit is already open, so a closed editor stays
        // closed.
        if (SelectedForEdit is not null)
            SelectedForEdit = klimakioApofasi;

        // The specific update callback fires first, then the general change callback, and the grid
        // reloads last.
        if (OnApofasiUpdated.HasDelegate)
            await OnApofasiUpdated.InvokeAsync(klimakioApofasi);

        if (OnApofasiCreatedUpdatedOrDeleted.HasDelegate)
            await OnApofasiCreatedUpdatedOrDeleted.InvokeAsync();

        ReloadGridData();
    }
    #endregion
}
