/*
 * Code-behind for an authorized Blazor filter panel over employee lists, combining parent-supplied
 * parameters, injected HTTP services and lookup lists. The date-range filters read and write the
 * shared SubsetRequest directly. The worked-year and worked-month filters never write it: their
 * setters raise FilterChanged and leave the parent to apply the change. Clearing a year also
 * clears its paired month. The organogramma setup flag notifies the parent once, when it switches
 * from true to false.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class ErgazomenosFilters
{
    [Parameter] public bool IsVardiologio { get; set; } = false;
    /// <summary>
    /// Shared with the parent and used directly by every filter getter and by the date setters, so
    /// it must be assigned before any of those properties is read.
    /// </summary>
    [Parameter] public SubsetRequest SubsetRequest { get; set; }
    [Parameter] public OrganogrammaFiltersDto SelectedOrganogrammaFilters { get; set; }
    /// <summary>
    /// Carries one filter change at a time; the worked-year and worked-month setters send their
    /// changes through this callback.
    /// </summary>
    [Parameter] public EventCallback<PropertyFilter> FilterChanged { get; set; }
    [Parameter] public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
    /// <summary>
    /// Raised only by the IsSettingUpOrganogrammaFilters setter, on its true-to-false transition.
    /// </summary>
    [Parameter] public EventCallback OrganogrammaFiltersSetupCompleted { get; set; }
    [Parameter] public EventCallback<int[]> OrariaChanged { get; set; }
    [Parameter] public List<ReportMenuItem> Reports { get; set; }
    [Parameter] public List<PropertyFilter> DefaultAndLockedFilterList { get; set; } = null;
    [Parameter] public RenderFragment<bool> YpologismosMisthodosiasFilters { get; set; }
    [Parameter] public FiltersAccessRegion FiltersAccessRegion { get; set; }
    [Parameter] public RenderFragment ExtraVasikaFiltra { get; set; }
    [Parameter] public bool SelectAdditionalFiltersByDefault { get; set; }
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
    [Inject] public FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.PairsHttpService OrganogrammaPairsHttpService { get; set; }
    [Inject] public TroposEntaksisHttpService TroposEntaksisHttpService { get; set; }
    [Inject] public EidikotitaHttpService EidikotitaHttpService { get; set; }
    [Inject] public KladosHttpService KladosHttpService { get; set; }
    [Inject] private YpologismosHttpService YpologismosHttpService { get; set; }
    [Inject] IJSRuntime _jSRuntime { get; set; }
    [Inject] public CacheListsService CacheListsService { get; set; }

    /// <summary>
    /// Lookup lists start as null rather than empty, so null is their state until they are
    /// assigned.
    /// </summary>
    public List<Pair<int, string>> Etiketes { get; set; } = null;
    public List<Pair<int, string>> Katastaseis { get; set; } = null;
    public List<Pair<int, string>> EntaksiApospasiFilters { get; set; } = null;
    public List<Pair<int, string>> Fyla { get; set; } = null;
    public List<Pair<int, string>> LogosApoktisisPairs { get; set; } = null;
    public List<Pair<int, string>> OikogeneiakiKatastasi { get; set; } = null;
    public List<Pair<int, string>> MeloiErgazomenou { get; set; } = null;
    public List<Pair<int, string>> KatigoriaEkpaidefsis { get; set; } = null;
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; } = null;
    public List<Pair<int, string>> EidiApascholisis { get; set; } = null;
    public List<Pair<int, string>> EidiErgazomenou { get; set; } = null;
    public List<KladosDto> Kladoi { get; set; } = null;
    public List<KladosDto> FilteredKladoi { get; set; } = null;
    public List<EidikotitaDto> Eidikotites { get; set; } = null;
    public List<EidikotitaDto> FilteredEidikotites { get; set; } = null;
    public List<Pair<int, string>> Autodioikiseis { get; set; } = null;
    public List<EidosTitlouSpoudonDto> EidiTitlonSpoudon { get; set; } = null;
    public List<EkpaideftikoIdrymaDto> EkpaideftikaIdrymata { get; set; } = null;
    public List<Pair<int, string>> EidikoiTypoiTitlonGiaYpologismo { get; set; } = null;
    public List<Pair<int, string>> EcheiKseniGlossaFilters { get; set; } = null;
    public List<Pair<int, string>> EcheiEpimorfoseisFilters { get; set; } = null;
    public List<Pair<int, string>> EksairesiApospasmenonTypes { get; set; } = null;
    public List<Pair<int, string>> AitiologiesApochorisis { get; set; } = null;
    public List<ForeasEpimorfosisDto> ForeisEpimorfosisDtoList { get; set; } = null;
    public List<TroposEntaksisDto> EksairesiEntagmenonTropoiEntaksis { get; set; } = null;
    public List<KlimakioDto> Klimakia { get; set; } = null;
    public List<VathmosDto> Vathmoi { get; set; } = null;
    public DateTime? ApoImerominiaApoSymvasisFilter
    {
        get => SubsetRequest.GetFilterSingle<DateTime?>("ApoImerominiaApoSymvasis", true);
        // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss string; a null date passes null
        // through to SetFilter instead of a formatted value.
        set => SubsetRequest.SetFilter("ApoImerominiaApoSymvasis", value?.ToString("s"));
    }
    public DateTime? EosImerominiaApoSymvasisFilter
    {
        get => SubsetRequest.GetFilterSingle<DateTime?>("EosImerominiaApoSymvasis", true);
        set => SubsetRequest.SetFilter("EosImerominiaApoSymvasis", value?.ToString("s"));
    }
    public DateTime? ApoImerominiaEosSymvasisFilter
    {
        get => SubsetRequest.GetFilterSingle<DateTime?>("ApoImerominiaEosSymvasis", true);
        set => SubsetRequest.SetFilter("ApoImerominiaEosSymvasis", value?.ToString("s"));
    }
    public DateTime? EosImerominiaEosSymvasisFilter
    {
        get => SubsetRequest.GetFilterSingle<DateTime?>("EosImerominiaEosSymvasis", true);
        set => SubsetRequest.SetFilter("EosImerominiaEosSymvasis", value?.ToString("s"));
    }
    public int? NaEcheiErgasteiStoEtosFilter
    {
        // The getter reads SubsetRequest, but the setter below does not write it, so the new value
        // shows here only after the parent handles FilterChanged and updates the request.
        get => SubsetRequest.GetFilterSingle<int?>("NaEcheiErgasteiStoEtos", true);
        set
        {
            // A year is needed for a month to make sense, so clearing the year also clears the
            // month. That sends two FilterChanged events, with the month's dispatched before the
            // year's.
            if (!value.HasValue)
            {
                NaEcheiErgasteiStonMinaFilter = null;
            }
            // InvokeAsync runs the callback through the component's dispatcher and is not awaited,
            // so the setter returns before the parent has processed the change.
            InvokeAsync(async () => await FilterChanged.InvokeAsync(new PropertyFilter("NaEcheiErgasteiStoEtos", value?.ToString())));
        }
    }
    public int? NaEcheiErgasteiStonMinaFilter
    {
        get => SubsetRequest.GetFilterSingle<int?>("NaEcheiErgasteiStonMina", true);
        // Only raises the change and does not check whether a year is set; the pairing is enforced
        // only when the year is cleared.
        set => InvokeAsync(async () => await FilterChanged.InvokeAsync(new PropertyFilter("NaEcheiErgasteiStonMina", value?.ToString())));
    }
    public int? DenEcheiErgasteiStoEtosFilter
    {
        get => SubsetRequest.GetFilterSingle<int?>("DenEcheiErgasteiStoEtos", true);
        set
        {
            if (!value.HasValue)
            {
                // Mirrors the worked-year rule: a null year first clears the not-worked month
                // through its own setter, which raises its own event.
                DenEcheiErgasteiStonMinaFilter = null;
            }
            InvokeAsync(async () => await FilterChanged.InvokeAsync(new PropertyFilter("DenEcheiErgasteiStoEtos", value?.ToString())));
        }
    }
    public int? DenEcheiErgasteiStonMinaFilter
    {
        get => SubsetRequest.GetFilterSingle<int?>("DenEcheiErgasteiStonMina", true);
        set => InvokeAsync(async () => await FilterChanged.InvokeAsync(new PropertyFilter("DenEcheiErgasteiStonMina", value?.ToString())));
    }
    /// <summary>
    /// Returns the Value of the first selected view mode. The null-conditionals yield null when the
    /// mode list is null or when no mode is selected.
    /// </summary>
    public string SelectedFiltersMode => ErgazomenoiFiltersViewModes?.FirstOrDefault(f => f.IsSelected)?.Value;
    public ActionMenuItem SelectedActionItem { get; set; }
    public bool IsLoading { get; set; }

    private bool _isSettingUpOrganogrammaFilters;
    /// <summary>
    /// Works as an edge detector: setting true, or false while already false, raises nothing. Only
    /// true followed by false invokes OrganogrammaFiltersSetupCompleted, and only once per such
    /// transition.
    /// </summary>
    public bool IsSettingUpOrganogrammaFilters
    {
        get => _isSettingUpOrganogrammaFilters;
        set
        {
            if (_isSettingUpOrganogrammaFilters)
            {
                if (!value)
                {
                    InvokeAsync(async () => await OrganogrammaFiltersSetupCompleted.InvokeAsync());
                }
            }
            // Assigned after the check so that the check compares against the previous value;
            // assigning first would make the true-to-false transition undetectable.
            _isSettingUpOrganogrammaFilters = value;
        }
    }

    /// <summary>
    /// Both flags default to false, so inactive branches and specialties stay hidden until one of
    /// these is switched on.
    /// </summary>
    public bool IsEmfanisiAnenergonKladonEnabled { get; set; } = false;
    public bool IsEmfanisiAnenergonEidikotitonEnabled { get; set; } = false;
}
