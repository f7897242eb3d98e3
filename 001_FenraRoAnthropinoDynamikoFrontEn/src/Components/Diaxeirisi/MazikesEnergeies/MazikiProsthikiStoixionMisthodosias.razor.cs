/*
 * Builds one bulk request that adds chosen items to chosen employees and sends it through
 * MazikesEnergiesHttpService. Lookup lists load once at start. The user then fills
 * SelectedErgazomenoi through a modal and Request.SymvasiStoicheioToAddLst through
 * InsertSelectedStoicheia. Each handler changes its list, replaces it with a fresh copy and calls
 * StateHasChanged. The employee modal needs Request.EidosSymvasisId set first, because its locked
 * filters are built from it. After a submit, employees with errors stay selected for another try,
 * and a run with no errors clears the selection.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies;

[Layout(typeof(LayoutChooser))]
public partial class MazikiProsthikiStoixionMisthodosias
{
    #region Injections
    [Inject]
    public MazikesEnergeiesMisthodosiasHttpService MazikesEnergiesHttpService { get; set; }
    [Inject]
    public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; }
    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }
    [Inject]
    public IToaster Toaster { get; set; }
    #endregion

    #region Properties

    /// <summary>
    /// Collects the dates, contract kind, items and employee ids; OnActionClicked fills
    /// ErgazomenoiIds just before sending.
    /// </summary>
    public MazikiAnathesiStoicheionMisthodosiasRequest Request { get; set; } = new();
    /// <summary>
    /// Stays null until a submit returns a non-empty error list, and is replaced by each later
    /// error list.
    /// </summary>
    public List<MazikiEnergeiaErrorDto>? Errors { get; set; }

    public List<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; } = new();
    public List<EidosMisthodosiasListDto> EidiMisthodosias { get; set; }
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    public List<Pair<int, string>> PerigrafesEktyposis { get; set; } = null!;


    public bool IsErgazomenoiModalOpen { get; set; }
    /// <summary>
    /// Passed to the employee modal and rebuilt from scratch each time OnOpenErgazomenoiListModal
    /// runs.
    /// </summary>
    public List<PropertyFilter> DefaultAndLockedFilters { get; set; } = new();

    public bool IsAddMoreStoicheiaOpen { get; set; }

    public TelerikGrid<ErgazomenosMisthodosiaSnapshotDto> Grid;

    #endregion

    protected override async Task OnInitializedAsync()
    {

        // Asks for only the first 100 entries, unfiltered and unsorted, so any entries past that
        // count never reach EidiMisthodosias.
        SubsetRequest filtersMisthodosias = new SubsetRequest
        {
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>(),
        };

        var eidiMisthSubset = await EidosMisthodosiasHttpService.GetListSubset(filtersMisthodosias);

        EidiMisthodosias = eidiMisthSubset.Data.ToList();

        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
        PerigrafesEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();
    }


    private void OnSelectedErgazomenoiChanged(List<ErgazomenosMisthodosiaSnapshotDto> ergazomenoiList)
    {
        // Exclude duplicates based on some identifier, e.g., ErgazomenosId
        if (ergazomenoiList.Any())
        {
            // Example: if ids 5 and 7 are already selected and the modal returns 7 and 9, only 9
            // is appended; repeats inside ergazomenoiList itself are not removed.
            List<ErgazomenosMisthodosiaSnapshotDto> filteredErgazomenoi = ergazomenoiList
                .Where(e => !SelectedErgazomenoi.Any(s => s.ErgazomenosId == e.ErgazomenosId)).ToList();

            SelectedErgazomenoi.AddRange(filteredErgazomenoi);
        }

        // The modal closes even when nothing was picked.
        IsErgazomenoiModalOpen = false;

        // Copying into a new list gives bound components a new reference; the item handlers below
        // do the same after each change.
        SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>(this.SelectedErgazomenoi);
        StateHasChanged();
    }

    private void RemoveAllErgazomenous()
    {
        this.SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>();
        this.StateHasChanged();
    }

    #region StoixeiaActions
    private void OnDeleteStoixeioClicked(int stoicheioId)
    {
        // When no row matches, nothing is removed, but the list is still copied and the component
        // re-rendered.
        SymvasiStoicheioMisthodosiasListDto stoixeioToRemove = Request.SymvasiStoicheioToAddLst.FirstOrDefault(s => s.Id == stoicheioId);

        if (stoixeioToRemove != null)
        {
            Request.SymvasiStoicheioToAddLst.Remove(stoixeioToRemove);
        }
        Request.SymvasiStoicheioToAddLst = new List<SymvasiStoicheioMisthodosiasListDto>(Request.SymvasiStoicheioToAddLst);
        StateHasChanged();
    }
    private void OnAllDeleteStoixeioClicked()
    {
        Request.SymvasiStoicheioToAddLst = new List<SymvasiStoicheioMisthodosiasListDto>();
        StateHasChanged();
    }

    private void InsertSelectedStoicheia(List<EidosSymvasisStoicheioMisthodosiasListDto> lstSelected)
    {

        // Skips template items already present, matched by their id against
        // EidosSymvasisStoicheioMisthodosiasId; e.g. with 3 already added, a selection of 3 and 4
        // inserts only 4.
        List<EidosSymvasisStoicheioMisthodosiasListDto> lst = Request.SymvasiStoicheioToAddLst.Any() ? lstSelected.Where(ns => !Request.SymvasiStoicheioToAddLst.Any(s => ns.Id == s.EidosSymvasisStoicheioMisthodosiasId)).ToList() : lstSelected;


        foreach (EidosSymvasisStoicheioMisthodosiasListDto s in lst)
        {
            // Items of group type Kataskeyastiko are never added, even when selected.
            if (s.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Kataskeyastiko)
                continue;


            // Id reuses the template id so OnDeleteStoixeioClicked can find the row. The dates are
            // copied from Request at insert time, so changing Apo or Eos later leaves existing
            // rows unchanged. Amount and percentage come from the template and are locked against
            // editing.
            SymvasiStoicheioMisthodosiasListDto stoixeio = new SymvasiStoicheioMisthodosiasListDto
            {
                Id = s.Id,
                EidosSymvasisStoicheioMisthodosiasId = s.Id,
                ImerominiaApo = this.Request.Apo,
                ImerominiaEos = this.Request.Eos,
                TyposOmadasStoicheiouMisthodosias = s.TyposOmadasStoicheiouMisthodosias,
                OmadasTyposPerigrafi = s.OmadasTyposPerigrafi,
                OmadaKodikosEmfanisis = s.OmadaKodikosEmfanisis,
                OmadaKodikosTaldevel = s.OmadaKodikosTaldevel,
                StoicheioMisthodosiasProtypoId = s.StoicheioMisthodosiasProtypoId,
                KodikosTaldevel = s.KodikosTaldevel,
                AAEmfanisis = s.AAEmfanisis,
                Syntomografia = s.Syntomografia,
                Onoma = s.Onoma,
                SynartisiTypouYpologismou = s.TyposYpologismouStoicheioMisthodosiasIstoriko,
                Poso = s.PosoStoicheioMisthodosiasIstoriko,
                AllowEditPoso = false,
                Pososto = s.PosostoStoicheioMisthodosiasIstoriko,
                AllowEditPososto = false,
            };
            Request.SymvasiStoicheioToAddLst.Add(stoixeio);
        }

        Request.SymvasiStoicheioToAddLst = new List<SymvasiStoicheioMisthodosiasListDto>(Request.SymvasiStoicheioToAddLst);
        StateHasChanged();

    }

    #endregion
    
    #region Actions

    private async Task OnActionClicked()
    {
        // Only employee ids are sent; the rest of each snapshot stays local for display.
        Request.ErgazomenoiIds = SelectedErgazomenoi?.Select(e => e.ErgazomenosId).ToList();
        List<MazikiEnergeiaErrorDto>? res = await MazikesEnergiesHttpService.MazikiProsthikiStoichion(request: Request);

        // A non-empty result narrows the selection to employees named in an error. An empty result
        // counts as success. A null result changes nothing but still re-renders.
        if (res != null && res.Any())
        {
            Errors = res;

            // Keep only Selected Ergazoemnoi With Erorr
            SelectedErgazomenoi = SelectedErgazomenoi.Where(e => Errors.Any(err => err.ErgazomenosId == e.ErgazomenosId)).ToList();
        }
        else if (res != null)
        {
            this.RemoveAllErgazomenous();
            Toaster.Success(message: "Η ενέργεια ολοκληρώθηκε με επιτυχία");
        }

        StateHasChanged();
    }

    #endregion

    #region OpenModals

    private void OnOpenErgazomenoiListModal()
    {
        PropertyFilter filterErgazomenousEidosSymvasis = new PropertyFilter
        {
            PropertyName = "EidosSymvasis",
            Filter = new List<int>() { Request.EidosSymvasisId!.Value }.EnumerableToPropertyFilterValue()
        };

        // Clearing first keeps filters from an earlier opening from piling up or from keeping a
        // stale active-contract filter.
        DefaultAndLockedFilters.Clear();

        if (Request.SetStoixeioSeEnergiSymvasi)
        {
            // The filter value is the string form of the boolean, "True".
            PropertyFilter isOkFilter = new PropertyFilter("NaExeiEnergiSymvasi", true.ToString());
            DefaultAndLockedFilters.Add(isOkFilter);
        }


        DefaultAndLockedFilters.Add(filterErgazomenousEidosSymvasis);

        IsErgazomenoiModalOpen = true;

    }



    #endregion

}
