/*
 * Shows a routed, sign-in-only page that lists employee documents in a Telerik grid, loaded a page
 * at a time through ErgazomenoiEggrafaHttpService. Filtering is driven by one shared
 * SubsetRequest: each filter property's setter writes into SubsetRequest.Filters through
 * _setFilter, and the combo box and employee search callbacks then pass a copy of that list to the
 * base class's OnFiltersChanged. OnInitializedAsync must build SubsetRequest before any filter
 * setter or LoadSubset runs, because both read it. When EggrafaErgazomenonIds is supplied, the
 * list is limited to those ids and the filter card is not rendered. The markup is built by hand in
 * BuildRenderTree, with the grid columns in BuildGridColumns.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/arxeia")]
public class ArxeiaFullList : BaseList<ErgazomenosEggrafoListDto>
{
    /// <summary>
    /// Backing fields for the filter properties. An int of 0 means no filter, because _setFilter
    /// drops an existing filter whose value is "0".
    /// </summary>
    private int _filterEidosEggrafou;
    private int _filterKatastasiEggrafou;
    private string? _filterDocumentName;

    /// <summary>
    /// When this holds at least one id, the request is limited to documents with those ids and the
    /// filter card is hidden.
    /// </summary>
    [Parameter] public List<int>? EggrafaErgazomenonIds { get; set; }
    [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; } = null!;
    [Inject] public CacheListsService CacheListsService { get; set; } = null!;
    

    public EidosEggrafouDto? SelectedEidosEggrafou { get; set; } 
    /// <summary>
    /// Status choices as enum value and description pairs. This and EidiEggrafou are filled in
    /// OnInitializedAsync and stay null until then.
    /// </summary>
    public List<Pair<int, string>> KatastaseisEggrafou { get; set; } = null!;
    public EidosEggrafouDto[] EidiEggrafou { get; set; } = null!;
   
    //Filters
    public int FilterEidosEggrafou
    {
        get => _filterEidosEggrafou;
        set
        {
            // Returning on an unchanged value leaves SubsetRequest.Filters untouched, so a combo
            // box that re-reports the same value does not rewrite the filter.
            if (_filterEidosEggrafou == value) return;
            _filterEidosEggrafou = value;
            // Setting 0 becomes "0", which removes an existing EidosEggrafouId filter instead of
            // filtering for id 0.
            _setFilter(nameof(ErgazomenosEggrafoListDto.EidosEggrafouId), value.ToString());
        }
    }

    public int FilterKatastasiEggrafou
    {
        get => _filterKatastasiEggrafou;
        set
        {
            if (_filterKatastasiEggrafou == value) return;
            _filterKatastasiEggrafou = value;
            _setFilter(nameof(ErgazomenosEggrafoListDto.KatastasiEggrafou), value.ToString());
        }
    }

    public string? FilterDocumentName
    {
        get => _filterDocumentName;
        set
        {
            if (_filterDocumentName == value) return;
            _filterDocumentName = value;
            // A null name removes an existing DocumentName filter. Any other string is stored as
            // typed.
            _setFilter(nameof(ErgazomenosEggrafoListDto.DocumentName), value?.ToString());
        }
    }

    /// <summary>
    /// Private auto-property used only as the backing store for FilterErgazomenoiId.
    /// </summary>
    private int? _filterErgazomenoiId { get; set; }

    public int? FilterErgazomenoiId
    {
        get => _filterErgazomenoiId;
        set
        {
            if (_filterErgazomenoiId == value) return;
            _filterErgazomenoiId = value;
            // Null removes the ErgazomenosId filter. An id of 0 is also removed, because its
            // string is "0".
            _setFilter(nameof(ErgazomenosEggrafoListDto.ErgazomenosId), value.HasValue ? value.ToString() : null);
        }
    }

    private DateTime? _filterImerominiaElegxouApo { get; set; }

    public DateTime? FilterImerominiaElegxouApo
    {
        get => _filterImerominiaElegxouApo;
        set
        {
            if (_filterImerominiaElegxouApo == value) return;
            _filterImerominiaElegxouApo = value;
            // Both date setters rebuild the same single filter from both bounds, so changing one
            // end keeps the other. The backing field is assigned first, so the getter used for the
            // other bound already returns the current values.
            _CreateDateFilter(value, FilterImerominiaElegxouEos);
        }
    }

    private DateTime? _filterImerominiaElegxouEos { get; set; }

    public DateTime? FilterImerominiaElegxouEos
    {
        get => _filterImerominiaElegxouEos;
        set
        {
            if (_filterImerominiaElegxouEos == value) return;
            _filterImerominiaElegxouEos = value;
            _CreateDateFilter(FilterImerominiaElegxouApo, value);
        }
    }


    
    
    protected override async Task OnInitializedAsync()
    {
        // Starts on the first page of 10 rows, sorted by Id, with no filters. This must exist
        // before any filter setter runs, since _setFilter reads SubsetRequest.Filters.
        SubsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 10,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>
            {
                new(nameof(ErgazomenosEggrafoListDto.Id), true)
            }
        };
        // FilterHelper turns the id list into one filter string on the Id property, so a single
        // PropertyFilter carries the whole set.
        if (EggrafaErgazomenonIds != null && EggrafaErgazomenonIds.Count > 0)
            SubsetRequest.Filters.Add(new PropertyFilter(nameof(ErgazomenosEggrafoListDto.Id),
                // Convert the IEnumerable (List) object to a string
                FilterHelper.EnumerableToPropertyFilterValue(EggrafaErgazomenonIds, false)));

        KatastaseisEggrafou = EnumHelper.GetDescriptionsList<KatastasiEggrafou>();
        // Blazor may render while this await is pending, so the first render can pass a null
        // EidiEggrafou to the document-kind combo box.
        EidiEggrafou = await CacheListsService.GetAllEidiEggrafoyUnfilteredCached();

        //if the list is rendered
        if (Grid != null) ReloadGridData();
    }


    
    public override async Task LoadSubset()
    {
        // Replaces Subset with the page matching the current SubsetRequest. A non-null Subset is
        // what makes BuildRenderTree render the grid.
        Subset = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(SubsetRequest);
        
    }


    private void _setFilter(string propName, string? value)
    {
        // Only the first entry for a property is used, and this method updates that entry in
        // place, so it adds no second filter for a property that already has one.
        var item = SubsetRequest.Filters.Where(x => x.PropertyName == propName).FirstOrDefault();

        if (item != null)
        {
            // Null and "0" both mean cleared: null comes from nullable filters, "0" from int
            // filters whose value is 0.
            if (value is null or "0")
            {
                SubsetRequest.Filters.Remove(item);
                return;
            }

            item.Filter = value;
        }
        else
        {
            SubsetRequest.Filters.Add(new PropertyFilter(propName, value));
        }
    }

    protected void _CreateDateFilter(DateTime? apo, DateTime? eos)
    {
        // One range string built from both bounds is stored under ImerominiaApantisisElegxou, so
        // the start and end share a single filter entry.
        _setFilter(nameof(ErgazomenosEggrafoListDto.ImerominiaApantisisElegxou), FilterHelper.CreateDateRangeFilterValue(apo, eos));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed per source position, because Blazor's diffing matches frames
        // by them. Edits should keep each number unique within its builder.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(2, "Έγγραφα")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenElement(4, "section");

        // The filter card is shown only when the page is not limited to a given id list.
        if (EggrafaErgazomenonIds == null || EggrafaErgazomenonIds.Count == 0)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n            ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "form-group col-4");
            builder.OpenComponent<ErgazomenosSearch>(14);
            builder.AddAttribute(15, "ErgazomenosSelectedId", FilterErgazomenoiId);
            // The property is set first, so _setFilter has already updated SubsetRequest.Filters
            // when the copied array is passed to OnFiltersChanged.
            builder.AddAttribute(16, "ErgazomenosSelectedIdChanged", EventCallback.Factory.Create<int?>(this, async id =>
            {
                FilterErgazomenoiId = id;
                await OnFiltersChanged(SubsetRequest.Filters.ToArray());
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n                    ");

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "form-group col-4");
            builder.AddMarkupContent(20, "<label>Είδος Εγγράφου</label>\r\n                        ");
            builder.OpenComponent<TelerikComboBox<EidosEggrafouDto, int>>(21);
            builder.AddAttribute(22, "Class", "w-100");
            builder.AddAttribute(23, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(24, "Data", EidiEggrafou);
            builder.AddAttribute(25, "TextField", "Perigrafi");
            builder.AddAttribute(26, "ValueField", "Id");
            // Bound to FilterEidosEggrafou, which is 0 until a kind is chosen, so no item is
            // selected at first.
            builder.AddAttribute(27, "Value", FilterEidosEggrafou);
            builder.AddAttribute(28, "Placeholder", "Επιλογή...");
            builder.AddAttribute(29, "Filterable", true);
            builder.AddAttribute(30, "ClearButton", true);
            builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<int>(this, async value =>
            {
                FilterEidosEggrafou = value;
                await OnFiltersChanged(SubsetRequest.Filters.ToArray());
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n                    ");

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "form-group col-4");
            builder.AddMarkupContent(35, "<label>Κατάσταση Εγγράφου</label>\r\n                        ");
            // Items are status pairs: Key is the enum's int value, used as the filter value, and
            // Value is the description text shown.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(36);
            builder.AddAttribute(37, "Class", "w-100");
            builder.AddAttribute(38, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(39, "Data", KatastaseisEggrafou);
            builder.AddAttribute(40, "TextField", "Value");
            builder.AddAttribute(41, "ValueField", "Key");
            builder.AddAttribute(42, "Value", FilterKatastasiEggrafou);
            builder.AddAttribute(43, "Placeholder", "Επιλογή...");
            builder.AddAttribute(44, "Filterable", true);
            builder.AddAttribute(45, "ClearButton", true);
            builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<int>(this, async value =>
            {
                FilterKatastasiEggrafou = value;
                await OnFiltersChanged(SubsetRequest.Filters.ToArray());
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "card");
        builder.AddMarkupContent(49, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">Λίστα Αρχείων</h4></div>\r\n        ");
        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "card-body");

        // The grid is left out until LoadSubset has produced a Subset, which also delays the Grid
        // reference capture.
        if (Subset != null)
        {
            builder.OpenComponent<TelerikGrid<ErgazomenosEggrafoListDto>>(52);
            builder.AddAttribute(53, "EnableLoaderContainer", false);
            // The grid's data requests go to ReadItems, which is defined in the base class.
            builder.AddAttribute(54, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(55, "Pageable", true);
            builder.AddAttribute(56, "Sortable", true);
            builder.AddAttribute(57, "Resizable", true);
            builder.AddAttribute(58, "PageSize", SelectedPageSize);
            builder.AddAttribute(59, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the rendered grid in Grid, the property OnInitializedAsync checks before
            // reloading.
            builder.AddComponentReferenceCapture(96, value => Grid = (TelerikGrid<ErgazomenosEggrafoListDto>)value);
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(60);
        columns.AddAttribute(61, "Field", "ErgazomenosPerigrafi");
        columns.AddAttribute(62, "Title", "Εργαζόμενος");
        columns.CloseComponent();
        columns.AddMarkupContent(63, "\r\n                        ");

        columns.OpenComponent<GridColumn>(64);
        columns.AddAttribute(65, "Field", "DocumentName");
        columns.AddAttribute(66, "Title", "Αρχείο");
        columns.CloseComponent();
        columns.AddMarkupContent(67, "\r\n                        ");

        columns.OpenComponent<GridColumn>(68);
        columns.AddAttribute(69, "Field", "EidosEggrafouPerigrafi");
        columns.AddAttribute(70, "Title", "Είδος Εγγράφου");
        columns.CloseComponent();
        columns.AddMarkupContent(71, "\r\n                        ");

        columns.OpenComponent<GridColumn>(72);
        columns.AddAttribute(73, "Field", "KatastasiEggrafou");
        columns.AddAttribute(74, "Title", "Κατάσταση Εγγράφου");
        // Shows the status enum through its description rather than its raw name.
        columns.AddAttribute(75, "Template", (RenderFragment<object>)(context => cell =>
        {
            var eggrafo = context as ErgazomenosEggrafoListDto;
            // The cast through "as" is followed by "!", so the row is assumed to be an
            // ErgazomenosEggrafoListDto.
            cell.AddContent(76, EnumHelper.GetDescription(eggrafo!.KatastasiEggrafou));
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(77, "\r\n                        ");

        columns.OpenComponent<GridColumn>(78);
        columns.AddAttribute(79, "Field", "ImerominiaProskomisis");
        columns.AddAttribute(80, "Title", "Ημ. Προσκόμισης");
        columns.AddAttribute(81, "Template", (RenderFragment<object>)(context => cell =>
        {
            var eggrafo = context as ErgazomenosEggrafoListDto;
            if (eggrafo!.ImerominiaProskomisis.HasValue)
                cell.AddContent(82, eggrafo.ImerominiaProskomisis.Value.ToString("d/M/yyyy"));
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(83, "\r\n                        ");

        columns.OpenComponent<GridColumn>(84);
        columns.AddAttribute(85, "Field", "ErgazomenosId");
        columns.AddAttribute(86, "Width", "80px");
        columns.AddAttribute(87, "Title", "");
        columns.AddAttribute(88, "Template", (RenderFragment<object>)(context => cell =>
        {
            var eggrafo = context as ErgazomenosEggrafoListDto;
            // By default the link opens the employee's page on the documents tab, with the row's
            // document id in the query string.
            var link = $"/Ergazomenos/{eggrafo!.ErgazomenosId}?Tab=Eggrafa&EggrafoId={eggrafo.Id}";
            // Leave-related documents link to the leave application instead. Its id is whatever
            // follows the last hyphen, so "Adeia-42" yields "/Adeiologio/AitisiAdeias/42", and a
            // value with no hyphen is used whole.
            if (eggrafo.DmsDomainType.Contains("Adeia"))
            {
                var aitisiId = eggrafo.DmsDomainType.Split("-").Last();
                link = "/Adeiologio/AitisiAdeias/" + aitisiId;
            }

            cell.OpenElement(89, "div");
            cell.AddAttribute(90, "class", "d-flex align-items-center justify-content-center");
            cell.OpenComponent<NavLink>(91);
            cell.AddAttribute(92, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
            cell.AddAttribute(93, "href", link);
            cell.AddAttribute(94, "ChildContent", (RenderFragment)(linkContent =>
                linkContent.AddMarkupContent(95, "<i class=\"fas fa-external-link-alt text-info\"></i>")));
            cell.CloseComponent();
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }
}
