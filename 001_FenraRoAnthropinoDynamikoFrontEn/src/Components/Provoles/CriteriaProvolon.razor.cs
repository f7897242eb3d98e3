/*
 * Blazor component that gathers a set of filter choices into the bound ProvoliMisthodosiasRequest:
 * months, plus multi-row selections from three grids. OnInitializedAsync loads the three item
 * lists from HTTP services. BuildRenderTree lays out a month checker and three selectable grids.
 * Each grid's change callback goes through a property setter, which copies the selection, writes
 * its ids or month numbers into the shared request object, and raises
 * ProvoliMisthodosiasRequestChanged so the parent sees the updated request.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;

[Layout(typeof(LayoutChooser))]
public class CriteriaProvolon : ComponentBase
{
    /// <summary>
    /// The setters below mutate this object in place rather than replacing it, so the parent must
    /// supply a non-null instance before any selection changes.
    /// </summary>
    [Parameter]
    public ProvoliMisthodosiasRequest ProvoliMisthodosiasRequest { get; set; }

    /// <summary>
    /// Raised with the same request instance after every selection change; together with the
    /// parameter above it follows the Blazor Name/NameChanged pattern used for two-way binding.
    /// </summary>
    [Parameter]
    public EventCallback<ProvoliMisthodosiasRequest> ProvoliMisthodosiasRequestChanged { get; set; }

    [Inject]
    private OmadaYpologismouMisthodosiasHttpService _omadaYpologismouMisthodosiasHttpService { get; set; }

    [Inject]
    private EidosMisthodosiasHttpService _eidosMisthodosiasHttpService { get; set; }

    /// <summary>
    /// Starts as an empty collection so the grid and the all-selected count comparison have
    /// something to work with before loading finishes; OnInitializedAsync replaces it with a new
    /// collection rather than filling it.
    /// </summary>
    public ObservableCollection<OmadaYpologismouMisthodosiasListDto> OmadesYpologismou { get; set; } = new();

    public ObservableCollection<EidosMisthodosiasListDto> EidiMisthodosias { get; set; } = new();

    [Inject]
    private PairsProsopikoHttpService _pairsHttpService { get; set; }

    /// <summary>
    /// Has no initializer, so it is null until OnInitializedAsync assigns it after its first await,
    /// and any render before that passes null to the grid.
    /// </summary>
    public ObservableCollection<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

    List<SelectMonthDto> _selectedMonths { get; set; } = new List<SelectMonthDto>();

    public IEnumerable<SelectMonthDto> SelectedMonths
    {
        get => _selectedMonths;
        set
        {
            // The List constructor copies the incoming items, so the stored selection no longer
            // depends on the sequence the grid passed in.
            _selectedMonths = new List<SelectMonthDto>(value);
            // Months are always sent as their MonthNumber values; unlike the other three
            // selections, selecting every month does not collapse to an empty list.
            ProvoliMisthodosiasRequest.SelectedMonths = _selectedMonths?.Select(o => o.MonthNumber).ToList();
            // Runs the callback through the component's dispatcher without awaiting it, so the
            // setter returns before the parent has handled the change.
            InvokeAsync(async () => await ProvoliMisthodosiasRequestChanged.InvokeAsync(ProvoliMisthodosiasRequest));
        }
    }

    List<OmadaYpologismouMisthodosiasListDto> _selectedOmadesYpologismou { get; set; } = new List<OmadaYpologismouMisthodosiasListDto>();

    public IEnumerable<OmadaYpologismouMisthodosiasListDto> SelectedOmadesYpologismou
    {
        get => _selectedOmadesYpologismou;
        set
        {
            _selectedOmadesYpologismou = new List<OmadaYpologismouMisthodosiasListDto>(value);
            // Only counts are compared, not identities. With 5 groups loaded, selecting all 5
            // sends an empty list, selecting 3 sends those 3 Ids, and selecting none also sends an
            // empty list.
            bool isAll = _selectedOmadesYpologismou.Count == OmadesYpologismou.Count;
            ProvoliMisthodosiasRequest.SelectedOmadesYpologismouIds = isAll  ? new List<int>() : _selectedOmadesYpologismou?.Select(o => o.Id).ToList();
            InvokeAsync(async () => await ProvoliMisthodosiasRequestChanged.InvokeAsync(ProvoliMisthodosiasRequest));
        }
    }

    List<EidosMisthodosiasListDto> _selectedEidiMisthodosias { get; set; } = new List<EidosMisthodosiasListDto>();

    public IEnumerable<EidosMisthodosiasListDto> SelectedEidiMisthodosias
    {
        get => _selectedEidiMisthodosias;
        set
        {
            _selectedEidiMisthodosias = new List<EidosMisthodosiasListDto>(value);
            // Same all-selected rule as the groups: a selection whose count equals
            // EidiMisthodosias.Count is sent as an empty id list.
            bool isAll = _selectedEidiMisthodosias.Count == EidiMisthodosias.Count;
            ProvoliMisthodosiasRequest.SelectedEidiMisthodosiasIds = isAll ? new List<int>() : _selectedEidiMisthodosias?.Select(o => o.Id).ToList();
            InvokeAsync(async () => await ProvoliMisthodosiasRequestChanged.InvokeAsync(ProvoliMisthodosiasRequest));
        }
    }

    List<EidosSymvasisBaseDto> _selectedEidiSymvasis { get; set; } = new List<EidosSymvasisBaseDto>();

    public IEnumerable<EidosSymvasisBaseDto> SelectedEidiSymvasis
    {
        get => _selectedEidiSymvasis;
        set
        {
            _selectedEidiSymvasis = new List<EidosSymvasisBaseDto>(value);
            // Same all-selected rule again, but EidiSymvasis must already be assigned here,
            // because its Count is read directly.
            bool isAll = _selectedEidiSymvasis.Count == EidiSymvasis.Count;
            ProvoliMisthodosiasRequest.SelectedEidiSymvasisIds = isAll ? new List<int>() : _selectedEidiSymvasis?.Select(o => o.Id).ToList();
            InvokeAsync(async () => await ProvoliMisthodosiasRequestChanged.InvokeAsync(ProvoliMisthodosiasRequest));
        }
    }

    /// <summary>
    /// Read by BuildRenderTree and passed to EgLoader, so the loader reflects whether the loads
    /// below are still running.
    /// </summary>
    public bool IsLoading { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Set before the first await so the first render, which happens while the loads are
        // pending, already shows the loader.
        IsLoading = true;
        var eidiSymvasis = await _pairsHttpService.GetEidiSymvasisBaseCached();
        EidiSymvasis = new ObservableCollection<EidosSymvasisBaseDto>(eidiSymvasis);

        // All three lists are loaded one after another, each call awaited in turn; this request
        // asks for the groups sorted on Onoma.
        SubsetRequest requestOmades = new SubsetRequest(999);
        requestOmades.Sorts.Add(new PropertySort("Onoma", false));
        var subsetOmadesYpologismou = await _omadaYpologismouMisthodosiasHttpService.GetListSubset(requestOmades);
        // A null result leaves the earlier empty collection in place, so the grid shows no rows
        // instead of failing.
        if (subsetOmadesYpologismou != null)
        {
            OmadesYpologismou = new ObservableCollection<OmadaYpologismouMisthodosiasListDto>(subsetOmadesYpologismou.Data);
        }

        SubsetRequest requestEidiMisthodosias = new SubsetRequest(999);
        // Payroll kinds are ordered on KodikosEmfanisis, the same field shown in the first column
        // of their grid.
        requestEidiMisthodosias.Sorts.Add(new PropertySort("KodikosEmfanisis", false));
        var subsetEidiMisthodosias = await _eidosMisthodosiasHttpService.GetListSubset(requestEidiMisthodosias);
        if (subsetEidiMisthodosias != null)
        {
            EidiMisthodosias = new ObservableCollection<EidosMisthodosiasListDto>(subsetEidiMisthodosias.Data);
        }
        // Cleared only after all three loads complete; Blazor re-renders once OnInitializedAsync
        // returns, which hides the loader.
        IsLoading = false;
    }

    /// <summary>
    /// Sequence numbers must stay constant for each call site so the renderer can diff successive
    /// renders; the 1014, 1036 and 1052 attributes use numbers that stay clear of the 0 to 66
    /// range.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // First row: the loader, the month checker at a quarter width and the groups grid at three
        // quarters.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center");

        builder.OpenComponent<EgLoader>(2);
        builder.AddAttribute(3, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "mr-2 w-25");
        builder.OpenComponent<MonthMultiCheck>(6);
        builder.AddAttribute(7, "SelectedMonths", SelectedMonths);
        // Each change from the month checker goes through the SelectedMonths setter, which updates
        // the request and notifies the parent.
        builder.AddAttribute(8, "SelectedMonthsChanged",
            EventCallback.Factory.Create<IEnumerable<SelectMonthDto>>(this, (IEnumerable<SelectMonthDto> value) => SelectedMonths = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "w-75");
        builder.OpenComponent<EgDataTable<OmadaYpologismouMisthodosiasListDto>>(11);
        builder.AddAttribute(12, "Class", "table-rows-sm");
        builder.AddAttribute(13, "Height", "513px");
        builder.AddAttribute(14, "Pageable", false);
        // Turned off because the grid receives the already-loaded collection through
        // GridObservableData.
        builder.AddAttribute(1014, "GetDataFromBackend", false);
        builder.AddAttribute(15, "ShowSelectColumn", true);
        builder.AddAttribute(16, "GridSelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(17, "Sortable", false);
        // Passes the current collection reference; since OnInitializedAsync swaps in a new
        // collection, the grid receives it on the next render.
        builder.AddAttribute(18, "GridObservableData", OmadesYpologismou);
        // The getter returns the stored list, so the grid's selection and the request ids come
        // from the same copy made in the setter.
        builder.AddAttribute(19, "SelectedItems", SelectedOmadesYpologismou);
        builder.AddAttribute(20, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<OmadaYpologismouMisthodosiasListDto>>(this, (IEnumerable<OmadaYpologismouMisthodosiasListDto> value) => SelectedOmadesYpologismou = value));
        // Field values are property names on the row DTO, so renaming a DTO property means
        // updating these strings.
        builder.AddAttribute(21, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(22);
            columns.AddAttribute(23, "Title", "Ομάδα");
            columns.AddAttribute(24, "Field", "Onoma");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(25);
            columns.AddAttribute(26, "Title", "Κωδ. Οικονομικής");
            columns.AddAttribute(27, "Field", "KodikosOikonomikis");
            columns.AddAttribute(28, "Width", "200px");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        // Second row: the contract types grid and the payroll kinds grid at half width each, below
        // the first row.
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "d-flex align-items-center mt-2");

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "mr-2 w-50");
        builder.OpenComponent<EgDataTable<EidosSymvasisBaseDto>>(33);
        builder.AddAttribute(34, "Class", "table-rows-sm");
        builder.AddAttribute(35, "Height", "250px");
        builder.AddAttribute(36, "Pageable", false);
        builder.AddAttribute(1036, "GetDataFromBackend", false);
        builder.AddAttribute(37, "ShowSelectColumn", true);
        builder.AddAttribute(38, "GridSelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(39, "Sortable", false);
        // While EidiSymvasis is still null on the first render, this grid receives null as its
        // data.
        builder.AddAttribute(40, "GridObservableData", EidiSymvasis);
        builder.AddAttribute(41, "SelectedItems", SelectedEidiSymvasis);
        builder.AddAttribute(42, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<EidosSymvasisBaseDto>>(this, (IEnumerable<EidosSymvasisBaseDto> value) => SelectedEidiSymvasis = value));
        builder.AddAttribute(43, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(44);
            columns.AddAttribute(45, "Title", "Είδος Σύμβασης");
            columns.AddAttribute(46, "Field", "Perigrafi");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "w-50");
        builder.OpenComponent<EgDataTable<EidosMisthodosiasListDto>>(49);
        builder.AddAttribute(50, "Class", "table-rows-sm");
        builder.AddAttribute(51, "Height", "250px");
        builder.AddAttribute(52, "Pageable", false);
        builder.AddAttribute(1052, "GetDataFromBackend", false);
        builder.AddAttribute(53, "ShowSelectColumn", true);
        builder.AddAttribute(54, "GridSelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(55, "Sortable", false);
        builder.AddAttribute(56, "GridObservableData", EidiMisthodosias);
        builder.AddAttribute(57, "SelectedItems", SelectedEidiMisthodosias);
        builder.AddAttribute(58, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<EidosMisthodosiasListDto>>(this, (IEnumerable<EidosMisthodosiasListDto> value) => SelectedEidiMisthodosias = value));
        builder.AddAttribute(59, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(60);
            columns.AddAttribute(61, "Title", "Κωδ.");
            columns.AddAttribute(62, "Field", "KodikosEmfanisis");
            columns.AddAttribute(63, "Width", "100px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(64);
            columns.AddAttribute(65, "Title", "Είδος Μισθοδοσίας");
            columns.AddAttribute(66, "Field", "Perigrafi");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the second-row container opened at sequence 29; each Open call needs its matching
        // Close, or the tree structure breaks.
        builder.CloseElement();
    }
}
