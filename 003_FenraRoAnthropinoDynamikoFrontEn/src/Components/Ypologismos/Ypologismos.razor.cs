/*
 * Code-behind for a Blazor component that shows one employee's entry in a staff calculation. It
 * loads that entry by id, along with a snapshot of the employee as of the calculation date, and
 * derives two missing-decision flags and a report menu from it. Every assignment to the entry
 * property, from a parameter or after a fetch, reruns the flag logic in its setter. LoadData
 * handles the loading flag, both fetches and the report setup. It runs again after the parent
 * switches entries and after a decision is created or deleted; the latter also asks the parent to
 * recalculate.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public partial class Ypologismos
{
    private YpologismosProsopikouErgazomenosDto _ypologismosProsopikouErgazomenos;

    [Parameter]
    public YpologismosProsopikouErgazomenosDto YpologismosProsopikouErgazomenos
    {
        // The setter recomputes ApofasiKlimakionMissing and ApofasiVathmouMissing on every
        // assignment, so the flags never lag behind the entry.
        get => _ypologismosProsopikouErgazomenos; set
        {
            _ypologismosProsopikouErgazomenos = value;
            _YpologismosProsopikouErgazomenosSet();

        }
    }
    [Parameter]
    public int? YpologismosProsopikouErgazomenosId { get; set; }

    [Parameter]
    public EventCallback OnYpologismosChanged { get; set; }

    [Parameter]
    public EventCallback OnYpologismosRecalculateNeeded { get; set; }
    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }
    [Parameter]
    public bool IsFromYpologismoProsopikouView { get; set; }

    [Parameter]
    public DateTime? ImerominiaYpologismou { get; set; }

    [Parameter]
    public YpologismosProsopikouListDto YpologismosProsopikou { get; set; }


    [Parameter]
    public EventCallback<int> SelectedYpologismosChanged { get; set; }

    [Inject]
    private ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; }

    [Inject]
    private IProsopikoAppStateService _appStateSrv { get; set; }

    [Inject]
    public YpologismosHttpService _ypologismosHttpService { get; set; }

    [Inject]
    public IToaster _toaster { get; set; }

    /// <summary>
    /// When ImerominiaYpologismou is null, YpologismosProsopikou must be set, because its date is
    /// used as the fallback.
    /// </summary>
    public DateTime ImerominiaYpologismouRight { get => ImerominiaYpologismou ?? YpologismosProsopikou.ImerominiaYpologismou; }
    public bool IsPlasmatikaKlimakiaModalOpen { get; set; }

    public bool IsPlasmatikaVathmosModalOpen { get; set; }

    public bool IsKlimakiaModalOpen { get; set; }

    public bool IsVathmoiModalOpen { get; set; }

    public bool ApofasiKlimakionMissing { get; set; }
    public bool ApofasiVathmouMissing { get; set; }

    public bool IsParakampseisVathmonModalOpen { get; set; }

    public bool ShowApofaseisVathmous { get; set; } = true;

    public ErgazomenosSnapshotDto? ErgazomenosSnapshotDto { get; set; }

    public bool IsErgazomenosLoading { get; set; }

    public bool IsLoading { get; set; }

    public YpologismosProsopikouFormRequest ReportsYpologismouErgazomenouFormRequest { get; set; }
    private List<ReportMenuItem> Reports { get; set; }


    #region Public Methods and Event Handlers

    protected override async Task OnInitializedAsync()
    {
        await LoadData();
    }

    #endregion

    private async Task LoadData()
    {
        // The loading flag is set and a render is forced before any await, so the loading state
        // shows while the fetches run.
        IsErgazomenosLoading = true;
        StateHasChanged();

        if (YpologismosProsopikouErgazomenosId != null)
        {
            // This assignment goes through the property setter, so the missing-decision flags are
            // refreshed right after the fetch.
            YpologismosProsopikouErgazomenos = await _ypologismosHttpService.GetYpologismosProsopikouErgazomenosById(YpologismosProsopikouErgazomenosId.Value);

            if (YpologismosProsopikouErgazomenos != null)
            {
                // The snapshot is requested for the entry's employee as of the effective
                // calculation date, whether that comes from the parameter or from the parent
                // calculation.
                var criteria = new ErgazomenosWithDateRequest
                {
                    ErgazomenosId = YpologismosProsopikouErgazomenos.ErgazomenosId,
                    ImerominiaPouAfora = ImerominiaYpologismouRight
                };
                ErgazomenosSnapshotDto = await _ergazomenosHttpService.GetErgazomenosProsopikoSnapshot(criteria);
            }
        }
        IsErgazomenosLoading = false;
        // Reports are rebuilt even when no id was given, using whatever entry was passed in as a
        // parameter.
        _prepareReports();
        StateHasChanged();
    }


    public async Task OnChangeYpologismosErgazomenouClicked(int pace)
    {
        // If the parent supplies no handler, the call returns without reloading anything.
        if (!SelectedYpologismosChanged.HasDelegate) return;

        await SelectedYpologismosChanged.InvokeAsync(pace);

        // The reload reads YpologismosProsopikouErgazomenosId again, so it picks up any new id the
        // parent set in its handler.
        await LoadData();
    }

    #region Private methods

    private void _YpologismosProsopikouErgazomenosSet()
    {
        // The flag is true only when the calculation date's day equals today. A null
        // ImerominiaYpologismou compares as not equal, so it gives false.
        var DateTimeIsInPast = ImerominiaYpologismou?.Date == DateTime.Now.Date;

        // With no entry, or a date other than today, both flags are cleared and no comparison is
        // made.
        if (_ypologismosProsopikouErgazomenos == null || !DateTimeIsInPast)
        {
            ApofasiKlimakionMissing = false;
            ApofasiVathmouMissing = false;
            return;
        }

        ApofasiKlimakionMissing = false;
        ApofasiVathmouMissing = false;

        // The step is flagged when the current step id differs from the calculated step id. For
        // example, 3 against 4 sets the flag.
        if (_ypologismosProsopikouErgazomenos.TrexonKlimakioId != _ypologismosProsopikouErgazomenos.KlimakioId)
        {
            ApofasiKlimakionMissing = true;
        }

        // The grade is flagged when the entry's grade id differs from the proposed grade id.
        if (_ypologismosProsopikouErgazomenos.VathmosId != _ypologismosProsopikouErgazomenos.ProtinomenosVathmosId )
        {
            ApofasiVathmouMissing = true;
        }

    }
    private void _prepareReports()
    {
        // Without an entry, the previous request and report list are kept unchanged.
        if (YpologismosProsopikouErgazomenos == null) return;

        // The report request covers a single employee and the calculation this entry belongs to.
        ReportsYpologismouErgazomenouFormRequest = new()
        {
            ErgazomenoiIds = new() { YpologismosProsopikouErgazomenos.ErgazomenosId },
            YpologismosProsopikouId = YpologismosProsopikouErgazomenos.YpologismosProsopikouId,

        };

        // Both menu entries post to their report pages in a new tab.
        Reports = new()
        {
            new ReportMenuItem
            {
                Section = "Διαπιστωτική Εκτυπωση Βαθμού",
                Page = "/ProsopikoViewReports/DiapistotikiVathmouAtomikiReport",
                PostInNewTab = true,
            },
            new ReportMenuItem
            {
                Section = "Διαπιστωτική Εκτυπωση MK",
                Page = "/ProsopikoViewReports/DiapistotikiMKAtomikiReport",
                PostInNewTab = true,

            }


        };
    }

    private async Task OnOverridesReportsVathmonClicked(YpologismosProsopikouErgazomenosDto ypologismosProsopikouErgazomenosDto)
    {
        // Since && binds tighter than ||, this rejects the input when exactly one of the two
        // override fields is filled. A grade text with a null date fails, and so does a date with
        // blank text. Both filled, or both empty, passes.
        if (!string.IsNullOrWhiteSpace(ypologismosProsopikouErgazomenosDto.OverrideArxEpomenosVathmos) && (ypologismosProsopikouErgazomenosDto.OverrideArxImEpomenouVathmou is null) ||
            (ypologismosProsopikouErgazomenosDto.OverrideArxImEpomenouVathmou is not null && string.IsNullOrWhiteSpace(ypologismosProsopikouErgazomenosDto.OverrideArxEpomenosVathmos)))
        {
            _toaster.Error("Τα πεδία πρέπει να συμπληρωθούν και τα 2 μαζί", "Σφάλμα");
            return;
        }

        await _ypologismosHttpService.SaveOverridesReportsVathmonErgazomenou(ypologismosProsopikouErgazomenosDto);


        // The modal closes only after the save returns. When validation fails it stays open so the
        // user can correct the input.
        IsParakampseisVathmonModalOpen = false;
    }

    private async Task OnApofasiCreatedOrDeleted()
    {
        await LoadData();

        // The reload comes first, so local data is fresh before the parent is told a recalculation
        // is needed.
        if(OnYpologismosRecalculateNeeded.HasDelegate) await OnYpologismosRecalculateNeeded.InvokeAsync();
    }

    #endregion
}
