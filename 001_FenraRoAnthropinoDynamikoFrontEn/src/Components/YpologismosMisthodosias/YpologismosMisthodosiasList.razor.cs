/*
 * Routed, authorized Blazor list page that shows payroll calculation records in a grid built on
 * BaseList, narrows them through named PropertyFilter entries and supports deletion and
 * multi-selection. OnInitializedAsync fills the lookup lists for the filter controls, sets the
 * initial sorts and, in Default mode, restores the stored filter state. Every filter change goes
 * through OnFilterChanged, which rewrites SubsetRequest. LoadSubset then fetches rows through the
 * calculation HTTP service using that SubsetRequest. In selection mode, confirming raises
 * YpologismoiMisthodosiasSelected with the chosen rows, and the record given in
 * SelectedYpologismosMisthodosiasIdForSygkrisi is always added to them.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/ypologismoi-misthodosias")]
public partial class YpologismosMisthodosiasList : BaseList<YpologismosMisthodosiasListDto>
{
    [Inject] YpologismosMisthodosiasHttpService _ypologismosHttpService { get; set; }
    [Inject] EidosMisthodosiasHttpService _eidosMisthodosiasHttpService { get; set; }
    [Inject] PairsProsopikoHttpService _pairsHttpService { get; set; }
    [Inject] PairsMisthodosiaHttpService _pairsMisthodosiaHttpService { get; set; }
    [Inject] IMisthodosiaAppStateService _misthodosiaAppStateService { get; set; }

    /// <summary>
    /// Raised only by OnSelectionConfirmationClicked, with a new list built from SelectedItems.
    /// </summary>
    [Parameter] public EventCallback<List<YpologismosMisthodosiasListDto>> YpologismoiMisthodosiasSelected { get; set; }
    [Parameter] public ComponentListMode Mode { get; set; }
    /// <summary>
    /// This record is removed from every loaded page, so the user cannot pick it, and
    /// OnSelectionConfirmationClicked adds it back to the selection when it is missing.
    /// </summary>
    [Parameter] public int? SelectedYpologismosMisthodosiasIdForSygkrisi { get; set; }

    #region Filters

    [Parameter]
    public bool EnabledKatastaseisFilter { get; set; } = true;

    [Parameter]
    public bool EnabledEidosSymvasisFilter { get; set; } = true;

    [Parameter]
    public bool EnabledOmadesYpologismouFilter { get; set; } = true;

    /// <summary>
    /// The getter reads the "Katastasi" values from SubsetRequest and is null when there is no
    /// SubsetRequest. The setter queues OnFilterChanged through InvokeAsync without awaiting it, so
    /// the reload finishes after the assignment returns.
    /// </summary>
    [Parameter]
    public List<int> KatastaseisFilters
    {
        get => SubsetRequest?.GetFilterList<int>("Katastasi");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("Katastasi", value.EnumerableToPropertyFilterValue())));
        }
    }

    [Parameter]
    public List<int> KatastaseisEapFilters
    {
        get => SubsetRequest?.GetFilterList<int>("KatastasiEap");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("KatastasiEap", value.EnumerableToPropertyFilterValue())));
        }
    }

    /// <summary>
    /// The key strings in this region differ in case, such as "katastasiApd" and "Katastasi". Each
    /// getter and setter pair must use the same exact string, or the getter will not find the
    /// values the setter stored.
    /// </summary>
    public List<int> KatastaseisApdFilters
    {
        get => SubsetRequest?.GetFilterList<int>("katastasiApd");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("katastasiApd", value.EnumerableToPropertyFilterValue())));
        }
    }

    public List<int> EidiSymvasisFilters
    {
        get => SubsetRequest?.GetFilterList<int>("eidiSymvasisIds");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("eidiSymvasisIds", value.EnumerableToPropertyFilterValue())));
        }
    }

    public List<int> EidiMisthodosiasFilters
    {
        get => SubsetRequest?.GetFilterList<int>("EidosMisthodosiasId");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("EidosMisthodosiasId", value.EnumerableToPropertyFilterValue())));
        }
    }

    public List<int> OmadesYpologismouFilters
    {
        get => SubsetRequest?.GetFilterList<int>("omadesYpologismouMisthodosiasIds");
        set
        {
            InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("omadesYpologismouMisthodosiasIds", value.EnumerableToPropertyFilterValue())));
        }
    }

    /// <summary>
    /// DeleteYpologismoMisthodosias uses this value, and it must be set before that call; when it
    /// is null the delete does nothing.
    /// </summary>
    public int? IdToDelete { get; set; }

    public string ImerominiaYpologismouFilter { get; set; } = "";

    #endregion

    #region Properties

    /// <summary>
    /// These lookup lists for the filter controls are filled once, in OnInitializedAsync.
    /// </summary>
    public List<Pair<int, string>> Katastaseis { get; set; }
    public List<Pair<int, string>> KatastaseisEap { get; set; }
    public List<Pair<int, string>> KatastaseisApd { get; set; }
    public List<Pair<int, string>> OmadesYpologismou { get; set; }
    public List<EidosMisthodosiasListDto> EidiMisthodosias { get; set; }
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    public DateTime? MinasYpologismou { get; set; }
    public DateTime? ApoImerominiaYpologismou { get; set; }
    public DateTime? EosImerominiaYpologismou { get; set; }

    #endregion

    #region AdditionalButtonText

    [Parameter]
    public string ButtonTextForSelectionConfirmation { get; set; } = "Προσθήκη Επιλεγμένων Μισθοδοσιών";

    #endregion

    protected override async Task OnInitializedAsync()
    {
        this.Katastaseis = EnumHelper.GetDescriptionsList<KatastasiYpologismouMisthodosias>();
        this.KatastaseisEap = EnumHelper.GetDescriptionsList<KatastasiEap>();
        this.KatastaseisApd = EnumHelper.GetDescriptionsList<KatastasiApd>();
        // "AA" is added first, so it is the primary sort and "Etos" only breaks ties, both
        // descending.
        InitialSorts.Add(new PropertySort("AA", descending: true));
        InitialSorts.Add(new PropertySort("Etos", descending: true));
        if (Mode == ComponentListMode.Default)
        {
            var state = AppFiltersStateStore.GetState("YpologismosMisthodosiasList");
            // The default "Etos" filter, today's date as dd/MM/yyyy, is added only when the stored
            // state has no "Etos" filter, so a year the user chose earlier is kept.
            if (!state.SubsetRequest.Filters.Any(f => f.PropertyName == "Etos"))
            {
                InitialFilters.Add(new PropertyFilter("Etos", DateTime.Now.ToString("dd/MM/yyyy")));
            }

            // A SubsetRequest that is already set is kept. Otherwise a clone of the stored state
            // is used, so edits here do not change the stored copy directly.
            if (SubsetRequest == null)
            {
                SubsetRequest = state.SubsetRequest.Clone();
            }
        }

        // A length of 9999 asks for all payroll types in one page, ordered by "KodikosEmfanisis",
        // for the filter dropdown.
        var request = new SubsetRequest { Length = 9999 };
        request.Sorts.Add(new PropertySort("KodikosEmfanisis"));
        EidiMisthodosias = (await _eidosMisthodosiasHttpService.GetListSubset(request))?.Data?.ToList();
        EidiSymvasis = await _pairsHttpService.GetEidiSymvasisBaseCached();
        OmadesYpologismou = await _pairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
    }

    public override async Task LoadSubset()
    {
        this.Subset = await _ypologismosHttpService.GetSubsetYpologismosMisthodosias(SubsetRequest);
        if (Subset?.Data is not null)
        {
            if (SelectedYpologismosMisthodosiasIdForSygkrisi.HasValue)
            {
                // The comparison record is filtered out only on the client, so a page can show one
                // row fewer than the requested length.
                Subset.Data = Subset.Data.Where(e => e.Id != SelectedYpologismosMisthodosiasIdForSygkrisi.Value)
                    .ToArray();
            }
        }
    }

    private async Task DeleteYpologismoMisthodosias()
    {
        if (IdToDelete is not null)
        {
            await _ypologismosHttpService.Delete(IdToDelete.Value);
            IdToDelete = null;
            // The id is cleared before the reload, so a second call cannot delete the same id
            // again.
            ReloadGridData();
        }
    }

    private async Task OnSelectionConfirmationClicked()
    {
        // Comparing with != true also covers a null SelectedItems. The extra fetch happens only
        // when the comparison record is not already selected.
        if (SelectedYpologismosMisthodosiasIdForSygkrisi.HasValue &&
            SelectedItems?.Any(x => x.Id == SelectedYpologismosMisthodosiasIdForSygkrisi.Value) != true)
        {
            var subsetRequest = new SubsetRequest(1);
            // The record is looked up by an "Id" filter because LoadSubset removed it from the
            // grid data.
            subsetRequest.SetFilter("Id", SelectedYpologismosMisthodosiasIdForSygkrisi.Value.ToString());
            var subset = (await _ypologismosHttpService.GetSubsetYpologismosMisthodosias(subsetRequest)).Data
                .FirstOrDefault();
            if (SelectedItems is null)
            {
                // When SelectedItems is not null, it is cast to List so the record can be
                // appended. The cast expects the grid to hold a List.
                SelectedItems = new List<YpologismosMisthodosiasListDto> { subset };
            }
            else
            {
                (this.SelectedItems as List<YpologismosMisthodosiasListDto>).Add(subset);
            }
        }

        // ToList hands the callback a copy, so changes the receiver makes do not reach this
        // component's selection.
        await YpologismoiMisthodosiasSelected.InvokeAsync(this.SelectedItems.ToList());
    }

    /// <summary>
    /// Builds a range string "[from,to]" and leaves out any bound that is null. For example, with
    /// only the end date set the value is "[,yyyy-MM-dd]", and with neither set it is "[,]". The
    /// value is stored under the "ImerominiaApo" key.
    /// </summary>
    public async Task SetImerominiaFilter(DateTime? apoImerominiaYpologismou, DateTime? eosImerominiaYpologismou)
    {
        string imerominiaYpologismou = "[";
        if (apoImerominiaYpologismou.HasValue)
        {
            imerominiaYpologismou += apoImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
        }

        imerominiaYpologismou += ",";
        if (eosImerominiaYpologismou.HasValue)
        {
            imerominiaYpologismou += eosImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
        }

        imerominiaYpologismou += "]";
        await OnFilterChanged(new PropertyFilter("ImerominiaApo", imerominiaYpologismou));
    }

    /// <summary>
    /// Handles the state filter control. It writes the same "Katastasi" key as the
    /// KatastaseisFilters setter, but it awaits the change.
    /// </summary>
    private async Task OnKatastasiFiltersChanged(List<int> x)
    {
        await OnFilterChanged(new PropertyFilter("Katastasi", x.EnumerableToPropertyFilterValue()));
    }

    private async Task OnKatastaseisEapFiltersChanged(List<int> x)
    {
        await OnFilterChanged(new PropertyFilter("KatastasiEap", x.EnumerableToPropertyFilterValue()));
    }
}
