/*
 * Shows a paged grid of ErgazomenosMisthodosiaForYpologismoDto rows, fetched by
 * GetEksaireteousYpologismou and limited to one YpologismosMisthodosiasDto. BaseList keeps the
 * paging and filter state in SubsetRequest. OnInitialized seeds that request, OnInitializedAsync
 * loads the two lookup lists for the filters, and LoadSubset fetches each page. Each of the two
 * bulk actions takes two steps: an open handler checks Katastasi (and, for the selected action,
 * the selection) before showing a confirm modal. The confirm handler then calls the service,
 * refreshes the grid and clears the selection.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.Utilities;
using Pair = FenraRo.AnthropinoDynamiko.Utilities.Pair<int, string>;
using FenraRo.AnthropinoDynamiko.DataModel;
using FilterHelper = FenraRo.AnthropinoDynamiko.DataModel.FilterHelper;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Layout(typeof(LayoutChooser))]
public partial class YpologismosMisthodosiasEksairoumenoiErgazomenoiList : BaseList<ErgazomenosMisthodosiaForYpologismoDto>
{
    [Parameter]
    public YpologismosMisthodosiasDto YpologismosMisthodosiasDto { get; set; }

    [Inject]
    private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; }
    [Inject]
    private IToaster _toaster { get; set; }

    /// <summary>
    /// Starts as an empty list so the Any() check works before the user has chosen any row.
    /// </summary>
    public IEnumerable<ErgazomenosMisthodosiaForYpologismoDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosMisthodosiaForYpologismoDto>();

    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    public List<Pair> OmadesMisthodosias { get; set; }
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();
    public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
    public bool IsAddSelectedErgazomenoiConfirmModalOpen { get; set; }
    public bool IsAddAllErgazomenousConfirmModalOpen { get; set; }

    public List<int> SelectedEidiSymvasis
    {
        // The filter list stored in SubsetRequest is the only place this value is kept, so what
        // the filter shows always matches the query that is sent.
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "EidosSymvasis", true);
        // A setter can't await, so InvokeAsync starts the filter change on the component's
        // dispatcher; the setter returns before that change finishes.
        set => InvokeAsync(async () =>
        {
            await OnFilterChanged(new PropertyFilter("EidosSymvasis", value.EnumerableToPropertyFilterValue()));
        });
    }

    public List<int> SelectedOmadesMisthodosias
    {
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "OmadaYpologismouMisthodosiasId", true);
        set => InvokeAsync(async () =>
        {
            await OnFilterChanged(new PropertyFilter("OmadaYpologismouMisthodosiasId", value.EnumerableToPropertyFilterValue()));
        });
    }

    protected override void OnInitialized()
    {
        // A SubsetRequest that already exists is kept, so this only builds the first request.
        if (SubsetRequest == null) {
            SubsetRequest = new SubsetRequest();
            SubsetRequest.Length = 10;
            // YpologismosMisthodosiasDto must be set by now or this throws; for example, Id 42
            // gives the filter value "42", which ties every page to that one object.
            SubsetRequest.Filters.Add(new PropertyFilter("YpologismosMisthodosiasId", YpologismosMisthodosiasDto.Id.ToString()));
        }
    }

    protected override async Task OnInitializedAsync()
    {
        OmadesMisthodosias = await PairsHttpService.GetOmadesYpologismouMisthodosiasAsync();
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
    }

    public override async Task LoadSubset()
    {
        Subset = await _ypologismosMisthodosiasHttpService.GetEksaireteousYpologismou(SubsetRequest);
    }

    private void OnOpenAddAllErgazomenousConfirmModalClicked()
    {
        // When Katastasi is ΕΓΚΕΚΡΙΜΕΝΟΣ, a warning toast is shown and the modal never opens, so
        // the service call can't be reached from here.
        if (YpologismosMisthodosiasDto.Katastasi == KatastasiYpologismouMisthodosias.ΕΓΚΕΚΡΙΜΕΝΟΣ)
        {
            _toaster.Warning("Η ενέργεια δε μπορεί να ολοκληρωθεί γιατί ο Υπολογισμός είναι Κλειδωμένος");
            return;
        }

        IsAddAllErgazomenousConfirmModalOpen = true;
    }

    private async Task OnAddAllErgazomenousToYpologismos()
    {
        // The modal is closed first, so only the loading state shows while the call runs.
        IsAddAllErgazomenousConfirmModalOpen = false;
        IsLoading = true;

        await _ypologismosMisthodosiasHttpService.EpanaforaOlwnTonEkseretaionErgazomenonYpologismou(YpologismosMisthodosiasDto.Id);

        if (Grid != null)
        {
            // Applying the grid's own state again makes the Telerik grid read its data anew,
            // keeping the same paging and filters.
            await Grid.SetStateAsync(Grid.GetState());
        }

        // Clearing the selection stops a later action from sending ids picked before the refresh.
        SelectedErgazomenoi = new List<ErgazomenosMisthodosiaForYpologismoDto>();
        IsLoading = false;
    }
    private void OnOpenAddSelectedErgazomenoiConfirmModalClicked()
    {
        if (YpologismosMisthodosiasDto.Katastasi == KatastasiYpologismouMisthodosias.ΕΓΚΕΚΡΙΜΕΝΟΣ)
        {
            _toaster.Warning("Η ενέργεια δε μπορεί να ολοκληρωθεί γιατί ο Υπολογισμός είναι Κλειδωμένος");
            return;
        }

        // An empty selection stops here with a warning, so the service is never called with an
        // empty id list.
        if (!SelectedErgazomenoi.Any())
        {
            _toaster.Warning("Δεν έχουν επιλεγεί Εργαζόμενoι προς επαναφορά");
            return;
        }
        IsAddSelectedErgazomenoiConfirmModalOpen = true;
    }

    private async Task OnAddSelectedErgazomenoiToYpologismos()
    {
        IsAddSelectedErgazomenoiConfirmModalOpen = false;
        IsLoading = true;

        // Sends each row's ErgazomenosId, not the row object, to the service.
        await _ypologismosMisthodosiasHttpService.EpanaforaEkseretaionErgazomenonYpologismou(YpologismosMisthodosiasDto.Id, SelectedErgazomenoi.Select(e => e.ErgazomenosId).ToList());

        if (Grid != null)
        {
            await Grid.SetStateAsync(Grid.GetState());
        }

        SelectedErgazomenoi = new List<ErgazomenosMisthodosiaForYpologismoDto>();
        IsLoading = false;
    }
}
