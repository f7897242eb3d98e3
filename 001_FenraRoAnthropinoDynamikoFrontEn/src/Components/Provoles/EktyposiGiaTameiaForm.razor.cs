/*
 * A Blazor page, open only to authorized users, that takes the user through a stepped print of
 * payroll fund totals. The steps are criteria, then choosing payroll item groups, then results.
 * One EktyposiGiaTameiaRequest collects every choice the user makes. Both report menu entries hold
 * that same request object, so later choices still reach the report pages. The item groups are
 * reloaded when the page starts, when the year changes and when the selection step opens. The
 * validity flags are chained, so each one also needs every earlier one to pass.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System.Collections.ObjectModel;
using Telerik.Blazor.Components;
using static FenraRo.AnthropinoDynamiko.FrontEnd.Services.UIUtils;
using Pair = FenraRo.AnthropinoDynamiko.Utilities.Pair<int, string>;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/provoles/ektyposigiatameia")]
public partial class EktyposiGiaTameiaForm
{
    [Inject]
    private StoicheioMisthodosiasOmadaHttpService _stoicheioMisthodosiasOmadaHttpService { get; set; }

    [Inject]
    private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }

    public ObservableCollection<YpologismosMisthodosiasListDto> MisthodotikesKatastaseis { get; set; } = new();

    public ObservableCollection<EktyposiTameioSynoptikaItem> ApotelesmataSynoptika { get; set; } = new();

    public ObservableCollection<StoicheioMisthodosiasOmadaListDto> StoicheiaMisthodosiasOmades { get; set; } = new();


    public IEnumerable<StoicheioMisthodosiasOmadaListDto> SelectedStoicheiaMisthodosiasOmades
    {
        get
        {
            return _selectedStoicheiaMisthodosiasOmades;
        }
        set
        {
            // The setter copies the incoming selection and then fills the request's group ids. If
            // every loaded group is selected, it sends an empty list; otherwise it sends the
            // chosen ids. For example, choosing 5 of 5 loaded groups gives [], while choosing 3 of
            // 5 gives those three ids.
            _selectedStoicheiaMisthodosiasOmades = new List<StoicheioMisthodosiasOmadaListDto>(value);

            var selectedAll = _selectedStoicheiaMisthodosiasOmades.Count == StoicheiaMisthodosiasOmades.Count;
            EktyposiGiaTameiaRequest.SelectedStoicheiaMisthodosiasOmadesIds = selectedAll
            ? new List<int>()
            : _selectedStoicheiaMisthodosiasOmades.Select(o => o.Id).ToList();
        }
    }

    private List<StoicheioMisthodosiasOmadaListDto> _selectedStoicheiaMisthodosiasOmades { get; set; } = new();

    public EktyposiGiaTameiaRequest EktyposiGiaTameiaRequest { get; set; } = new();

    /// <summary>
    /// This is false when the request or its month list is null, because a lifted comparison of
    /// null with 0 is false.
    /// </summary>
    public bool IsCriteriaValid => EktyposiGiaTameiaRequest?.SelectedMonths?.Count > 0;

    public bool IsTameiaValid => IsCriteriaValid && _selectedStoicheiaMisthodosiasOmades.Count > 0;

    /// <summary>
    /// This is true only when the earlier checks pass and at least one payroll calculation id has
    /// been chosen.
    /// </summary>
    public bool IsKatastaseisValid => IsTameiaValid && EktyposiGiaTameiaRequest.SelectedYpologismoiMisthodosiasIds?.Any() == true;

    public EktyposiGiaTameiaSteps ActiveStep { get; set; } = EktyposiGiaTameiaSteps.Criteria;

    public bool IsLoadingKatastaseis { get; set; } = false;

    public bool IsLoadingApotelesmata { get; set; } = false;

    public bool IsLoadingStoicheiaMisthodosiasOmades { get; set; } = false;

    public bool IsLoading { get; set; } = false;

    public List<Pair> ProvoliEktiposiOptions { get; set; }

    public int CurrentStepIndex { get; set; } = 0;

    public List<ReportMenuItem> Reports { get; set; }

    #region Init

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        ProvoliEktiposiOptions = EnumHelper.GetDescriptionsList<ProvoliEktyposisGiaTameia>();
        // The groups load before the reports are built. The page shows its loading flag for the
        // whole start-up.
        await _LoadStoicheiaMisthodosiasOmades();
        _InitReports();
        IsLoading = false;
    }

    private void _InitReports()
    {
        // IsVisible is worked out once, here, from the current print view. The menu therefore has
        // to be rebuilt whenever that view changes.
        Reports = new()
        {
            new()
            {
                Section = "Εκτύπωση Συνόλων ΜΚ Συνοπτικά",
                Page = $"/MisthodosiaViewReports/ReportGiaTameiaSynoptikaList",
                CustomFormRequest = EktyposiGiaTameiaRequest,
                IsVisible = EktyposiGiaTameiaRequest?.ProvoliEktyposisGiaTameia == ProvoliEktyposisGiaTameia.TameioSynoptika,
            },
            new()
            {
                Section = "Εκτύπωση Συνόλων ΜΚ Αναλυτικά ανα Υπάλληλο",
                Page = $"/MisthodosiaViewReports/ReportGiaTameiaAnalytikaAnaYpalliloList",
                CustomFormRequest = EktyposiGiaTameiaRequest,
                IsVisible = EktyposiGiaTameiaRequest?.ProvoliEktyposisGiaTameia == ProvoliEktyposisGiaTameia.TameioAnalytikaAnaYpallilo,
            },
        };
    }

    private async Task OnEtosChanged(int etos)
    {
        // The year must be stored first, because the loader reads SelectedYear to build its
        // filter.
        EktyposiGiaTameiaRequest.SelectedYear = etos;
        await _LoadStoicheiaMisthodosiasOmades();
    }

    private async Task OnEpilogiStoixeionClicked()
    {
        ActiveStep = EktyposiGiaTameiaSteps.EpilogiStoicheion;
        await _LoadStoicheiaMisthodosiasOmades();
    }

    private async Task _LoadStoicheiaMisthodosiasOmades()
    {
        if (EktyposiGiaTameiaRequest == null) return;
        IsLoadingStoicheiaMisthodosiasOmades = true;
        // This fetches up to 999 groups in one call. They are filtered by the selected year, sent
        // as a string, and sorted by group type.
        var subsetRequest = new SubsetRequest(999);
        subsetRequest.SetFilter("UsedInYear", EktyposiGiaTameiaRequest.SelectedYear.ToString());
        subsetRequest.Sorts.Add(new PropertySort(nameof(StoicheioMisthodosiasOmadaListDto.TyposOmadas), false));
        var stoicheiaOmadasPaginated = await _stoicheioMisthodosiasOmadaHttpService.GetListSubset(subsetRequest);
        // If the service returns null, the list already shown is kept.
        if (stoicheiaOmadasPaginated != null)
        {
            StoicheiaMisthodosiasOmades = new ObservableCollection<StoicheioMisthodosiasOmadaListDto>(stoicheiaOmadasPaginated.Data);
        }

        IsLoadingStoicheiaMisthodosiasOmades = false;
    }

    private async Task OnMoveToApotelesmataStepClicked()
    {
        // The step changes before the fetch starts, so the results step is active while
        // IsLoadingApotelesmata is true.
        ActiveStep = EktyposiGiaTameiaSteps.Apotelesmata;

        IsLoadingApotelesmata = true;
        // Only the summary view fetches results here. For any other view, ApotelesmataSynoptika
        // keeps whatever it held before.
        if (EktyposiGiaTameiaRequest.ProvoliEktyposisGiaTameia == ProvoliEktyposisGiaTameia.TameioSynoptika)
        {
            var result = await _ypologismosMisthodosiasHttpService.GetApotelesmataGiaProvoliTameionSynoptika(EktyposiGiaTameiaRequest);
            if (result != null)
            {
                ApotelesmataSynoptika = new ObservableCollection<EktyposiTameioSynoptikaItem>(result.Data);
            }
        }

        IsLoadingApotelesmata = false;
    }

    #endregion Init
    #region Events

    /// <summary>
    /// Grid rows for both groups and summary items are styled by their group type. A row of any
    /// other kind, or one with a null type, keeps the grid's default class.
    /// </summary>
    private void OnRowRenderHandler(GridRowRenderEventArgs args)
    {
        TyposOmadasStoicheiouMisthodosias? typosOmadas = default;
        if (args.Item is StoicheioMisthodosiasOmadaListDto dto)
        {
            typosOmadas = dto.TyposOmadas;
        }
        else if (args.Item is EktyposiTameioSynoptikaItem tameio)
        {
            typosOmadas = tameio.TyposOmadas;
        }

        if (typosOmadas is TyposOmadasStoicheiouMisthodosias typos)
        {
            args.Class = typos.GetRowClassOmadas();
        }
    }

    private void SelectedMisthodotikesKatastaseisChanged(IEnumerable<int> values)
    {
        // The whole list of chosen payroll calculation ids is replaced; this list drives
        // IsKatastaseisValid.
        EktyposiGiaTameiaRequest.SelectedYpologismoiMisthodosiasIds = values.ToList();
    }

    #endregion Events

    private void OnProvoliEktyposisGiaTameiaChanged(int value)
    {
        // The value is stored as an int on the request. The menu is then rebuilt so that only the
        // matching report entry is visible, and a re-render is requested so the change shows on
        // screen.
        EktyposiGiaTameiaRequest.ProvoliEktyposisGiaTameiaInt = value;
        _InitReports();
        StateHasChanged();
    }
}
