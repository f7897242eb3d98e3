/*
 * Builds a search form from a list of FilterCriteriaDto and turns what the user enters into
 * PropertyFilter pairs for the parent. OnParametersSetAsync first fills each criterion's DataMap,
 * either by splitting DataMapCsv or by fetching DataMapProviderUrl through CrudHttpClient.
 * Rendering picks an editor per criterion from HasDropDown and Type, and each editor writes
 * straight into that criterion's Value, SelectedList or SelectedDate, with typed text parsed by
 * ManageFilterValue. The search button serialises the criteria through
 * CreatePropertyFilterListFromCriteria and raises FiltersChanged; the clear button empties the
 * three value fields and raises FiltersCleared. The criteria objects are the parent's own, so
 * edits show there at once.
 */
using System.ComponentModel;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.StringUtils;
using FenraRo.Finance.Core.Abstractions.UiElements;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace FenraRo.Finance.FrontEnd.Shared.Controls;

public class DynamicFilters : AbstractDetectionStrategyComponent
{
    #pragma warning disable 1998
    /// <inheritdoc />
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // While IsLoading is true, or with no criteria, the whole form is hidden, search and clear
        // buttons included.
        if (!IsLoading && Criteria != null && Criteria.Any())
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "eg-dynamic-filters");

            __builder.OpenElement(2, "form");
            __builder.AddAttribute(3, "class", "form");

            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row");

            // Only criteria that are selected and not hidden get an editor; hidden ones still
            // reach the search if they carry a value, because CreatePropertyFilterListFromCriteria
            // does not check IsHiddenFromUI.
            foreach (var filter in Criteria.Where(x => !x.IsHiddenFromUI && x.IsSelected))
            {
                __builder.OpenElement(6, "div");
                // Horizontal layout fits four filters per row from the md breakpoint up (col-md-3
                // of twelve columns); vertical keeps each at full width.
                __builder.AddAttribute(7, "class", "form-group col-12 " + (Orientation == ObjectOrientation.horizontal ? "col-md-3" : ""));
                __builder.OpenElement(8, "label");
                __builder.AddContent(9, filter.Label);
                __builder.CloseElement();
                if (filter.HasDropDown)
                {

                    // Any Type containing "list", in any letter case, gets a multi-select; other
                    // dropdown criteria get a single-value combo box.
                    // CreatePropertyFilterListFromCriteria uses the same test to choose between
                    // SelectedList and Value, so the two must stay in line.
                    if (filter.Type.ToLower().Contains("list"))
                    {
                        __builder.OpenComponent<Telerik.Blazor.Components.TelerikMultiSelect<KeyValuePair<object, string>, object>>(10);
                        __builder.AddComponentParameter(11, "Class", "w-100");
                        __builder.AddComponentParameter(12, "Data", filter.DataMap);
                        __builder.AddComponentParameter(13, "ValueField", "Key");
                        __builder.AddComponentParameter(14, "TextField", "Value");
                        __builder.AddComponentParameter(15, "AutoClose", false);
                        __builder.AddComponentParameter(16, "Enabled", !filter.IsDisabled);
                        __builder.AddComponentParameter(17, "Filterable", true);
                        __builder.AddComponentParameter(18, "ShowClearButton", true);
                        __builder.AddComponentParameter(19, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                        __builder.AddComponentParameter(20, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                        __builder.AddComponentParameter(21, "PageSize", 20);
                        __builder.AddComponentParameter(22, "ItemHeight", 30m);
                        __builder.AddComponentParameter(23, "Value", filter.SelectedList);
                        // Each change replaces SelectedList with the multi-select's list, and the
                        // criterion keeps it until OnClearFilters sets it to null.
                        __builder.AddComponentParameter(24, "ValueChanged", EventCallback.Factory.Create<List<object>>(this, __value => filter.SelectedList = __value));
                        __builder.AddComponentParameter(25, "ValueExpression", (System.Linq.Expressions.Expression<Func<List<object>>>)(() => (List<object>)filter.SelectedList));
                        __builder.AddComponentParameter(26, "ItemTemplate", (RenderFragment<KeyValuePair<object, string>>)((entry) => (__builder2) => {
                                __builder2.OpenElement(27, "div");
                                __builder2.AddAttribute(28, "class", "d-block");
                                __builder2.OpenElement(29, "span");
                                __builder2.AddAttribute(30, "title", entry.Value);
                                // The title attribute holds the untouched Value as hover text
                                // beside the TrimLektiko output.
                                __builder2.AddContent(31, entry.Value.TrimLektiko(50));
                                __builder2.CloseElement();
                                __builder2.CloseElement();
                            }));
                        __builder.AddComponentParameter(32, "MultiSelectSettings", (RenderFragment)((__builder2) => {
                                __builder2.OpenComponent<Telerik.Blazor.Components.MultiSelectPopupSettings>(33);
                                __builder2.AddComponentParameter(34, "Height", "200px");
                                __builder2.CloseComponent();
                            }));
                        __builder.CloseComponent();
                    }
                    else
                    {
                        __builder.OpenComponent<Telerik.Blazor.Components.TelerikComboBox<KeyValuePair<object, string>, object>>(35);
                        __builder.AddComponentParameter(36, "ShowClearButton", true);
                        __builder.AddComponentParameter(37, "Class", "w-100");
                        __builder.AddComponentParameter(38, "Data", filter.DataMap);
                        __builder.AddComponentParameter(39, "TextField", "Value");
                        __builder.AddComponentParameter(40, "ValueField", "Key");
                        __builder.AddComponentParameter(41, "Filterable", true);
                        __builder.AddComponentParameter(42, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                        __builder.AddComponentParameter(43, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                        __builder.AddComponentParameter(44, "PageSize", 20);
                        __builder.AddComponentParameter(45, "Enabled", !filter.IsDisabled);
                        __builder.AddComponentParameter(46, "ItemHeight", 30m);
                        // Selecting stores the chosen pair's Key in Value; for maps built from
                        // DataMapCsv that Key is the string before '|', not a number.
                        __builder.AddComponentParameter(47, "Value", filter.Value);
                        __builder.AddComponentParameter(48, "ValueChanged", EventCallback.Factory.Create<object>(this, __value => filter.Value = __value));
                        __builder.AddComponentParameter(49, "ValueExpression", (System.Linq.Expressions.Expression<Func<object>>)(() => filter.Value));
                        __builder.CloseComponent();
                    }
                }
                else
                {
                    // Without a dropdown the editor is chosen by exact, case-sensitive Type name;
                    // names not listed here, such as "Int32" or "datetime", fall to the default
                    // message.
                    switch (filter.Type)
                    {
                        case "short":
                        case "float":
                        case "long":
                        case "int":
                        case "decimal":
                        case "double":
                            // Numeric types share one number input whose text goes through
                            // ManageFilterValue, which converts it to the matching .NET type.
                            __builder.OpenElement(50, "input");
                            __builder.AddAttribute(51, "value", filter.Value);
                            __builder.AddAttribute(52, "disabled", filter.IsDisabled);
                            // onchange fires when the input loses focus or Enter is pressed, not
                            // per keystroke, so Value is updated only then.
                            __builder.AddAttribute<ChangeEventArgs>(53, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (e) => {
                                ManageFilterValue(filter.Name, e);
                            }));
                            __builder.AddAttribute(54, "name", filter.Name);
                            __builder.AddAttribute(55, "type", "number");
                            __builder.AddAttribute(56, "class", "form-control");
                            __builder.CloseElement();
                            break;
                        // ManageFilterValue stores these through its default branch as raw text; a
                        // blank entry becomes null.
                        case "char":
                        case "string":
                            __builder.OpenElement(57, "input");
                            __builder.AddAttribute(58, "value", filter.Value);
                            __builder.AddAttribute(59, "disabled", filter.IsDisabled);
                            __builder.AddAttribute<ChangeEventArgs>(60, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (e) => {
                                ManageFilterValue(filter.Name, e);
                            }));
                            __builder.AddAttribute(61, "name", filter.Name);
                            __builder.AddAttribute(62, "type", "text");
                            __builder.AddAttribute(63, "class", "form-control");
                            __builder.CloseElement();
                            break;
                        case "DateTime":
                            // The date picker writes SelectedDate rather than Value; only the date
                            // part is sent on search.
                            __builder.OpenComponent<Telerik.Blazor.Components.TelerikDatePicker<DateTime?>>(64);
                            __builder.AddComponentParameter(65, "Enabled", !filter.IsDisabled);
                            __builder.AddComponentParameter(66, "Format", "dd-MM-yyyy");
                            __builder.AddComponentParameter(67, "Value", filter.SelectedDate);
                            __builder.AddComponentParameter(68, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => filter.SelectedDate = __value));
                            __builder.AddComponentParameter(69, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => filter.SelectedDate));
                            __builder.CloseComponent();
                            break;
                        // Bool criteria without the dropdown flag still use a combo box over
                        // DataMap, so they need DataMapCsv or DataMapProviderUrl to offer any
                        // choice; the chosen Key is stored as it is.
                        case "bool":
                            __builder.OpenComponent<Telerik.Blazor.Components.TelerikComboBox<KeyValuePair<object, string>, object>>(70);
                            __builder.AddComponentParameter(71, "Enabled", !filter.IsDisabled);
                            __builder.AddComponentParameter(72, "Data", filter.DataMap);
                            __builder.AddComponentParameter(73, "TextField", "Value");
                            __builder.AddComponentParameter(74, "ValueField", "Key");
                            __builder.AddComponentParameter(75, "Filterable", false);
                            __builder.AddComponentParameter(76, "Value", filter.Value);
                            __builder.AddComponentParameter(77, "ValueChanged", EventCallback.Factory.Create<object>(this, __value => filter.Value = __value));
                            __builder.AddComponentParameter(78, "ValueExpression", (System.Linq.Expressions.Expression<Func<object>>)(() => filter.Value));
                            __builder.CloseComponent();
                            break;
                        default:
                            __builder.AddMarkupContent(79, "<p>Άγνωστος Τύπος / Δεν υπάρχουν δεδομένα</p>");
                            break;
                    }
                }

                __builder.CloseElement();
            }


            __builder.CloseElement();

            __builder.AddMarkupContent(80, "\r\n\r\n                ");

            __builder.OpenElement(81, "div");
            // Horizontal lines the buttons up in a row at the start; any other orientation stacks
            // them with a gap.
            __builder.AddAttribute(82, "class", "d-flex " + (Orientation == ObjectOrientation.horizontal ? "align-items-center justify-content-start" : "flex-column gap-2") + " w-100 mt-2");
            __builder.OpenElement(83, "button");
            __builder.AddAttribute(84, "class", "btn btn-primary btn-sm " + (Orientation == ObjectOrientation.horizontal ? "mx-1" : " "));
            __builder.AddAttribute(85, "type", "button");
            // Search sends the current criteria as a PropertyFilter array and leaves the criteria
            // themselves unchanged.
            __builder.AddAttribute<MouseEventArgs>(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSearch));
            __builder.AddMarkupContent(87, "<i class=\"fa-solid fa-magnifying-glass fa-fw m-1\"></i> Αναζήτηση\r\n                    ");
            __builder.CloseElement();
            __builder.AddMarkupContent(88, "\r\n                    ");
            __builder.OpenElement(89, "button");
            __builder.AddAttribute(90, "class", "btn btn-warning btn-sm");
            __builder.AddAttribute(91, "type", "button");
            __builder.AddAttribute<MouseEventArgs>(92, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClearFilters));
            __builder.AddMarkupContent(93, "<i class=\"fa-solid fa-filter-circle-xmark fa-fw m-1\"></i> Καθαρισμός\r\n                    ");
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
    #pragma warning restore 1998

    /// <summary>
    /// The size of the component
    /// </summary>
    public enum EgDynamicFiltersComponentSize
    {
        Small = 2,
        Medium = 4,
        Large = 6
    }

    /// <summary>
    /// The Filter Criteria to apply on the filtering.
    /// </summary>
    [Parameter]
    public List<FilterCriteriaDto> Criteria { get; set; }

    /// <summary> The filters has been changed/applied </summary>
    [Parameter]
    public EventCallback<PropertyFilter[]> FiltersChanged { get; set; } 
    
    /// <summary> The filters have been cleared </summary>
    [Parameter]
    public EventCallback<bool> FiltersCleared { get; set; }

    /// <summary> The filters are loading data </summary>
    [Parameter]
    public bool IsLoading { get; set; }

    /// <summary> Ορισμός Asynchronous Web API Client Wrapper </summary>
    [Inject]
    public CrudHttpClient CrudHttpClient { get; set; }
    
    [Inject]
    public IJSRuntime _jSRuntime { get; set; }
    
    

    protected override async Task OnInitializedAsync()
    {
        await _jSRuntime.InvokeAsync<bool?>("getFromLocalStorage", "OikothenDynamicFiltersAutoRefresh",
            false);
    }

    protected override async Task OnParametersSetAsync()
    {
        // This runs each time parameters are set, so every DataMap is rebuilt and every provider
        // URL fetched again on each such pass.
        if (Criteria is not null && Criteria.Any())
        {
            foreach (FilterCriteriaDto crit in Criteria)
            {
                // DataMapCsv takes precedence; the provider URL is used only when no CSV is set.
                if (!string.IsNullOrEmpty(crit.DataMapCsv))
                {
                    // Each comma-separated entry is split on '|' into key and text: "1|Yes,0|No"
                    // gives ("1","Yes") and ("0","No"). An entry with no '|' uses the same string
                    // for both, and one with several '|' keeps only the first and last parts, so
                    // neither key nor text can hold ',' or an inner '|'. Keys stay strings.
                    var mapCollectionItems = crit.DataMapCsv.Split(',').ToList();
                    var mapCollection = mapCollectionItems.Select(item =>
                    {
                        var parts = item.Split('|');
                        return new KeyValuePair<object, string>(parts.First(), parts.Last());
                    }).ToList();
                    crit.DataMap = mapCollection.ToList();
                }
                else if (!string.IsNullOrEmpty(crit.DataMapProviderUrl))
                {
                    // Provider URLs are fetched one criterion at a time, each awaited before the
                    // next, and the reply replaces that criterion's DataMap.
                    var response =
                        await CrudHttpClient.GetJson<ICollection<KeyValuePair<object, string>>>(crit.DataMapProviderUrl);

                    crit.DataMap = response.ToList();
                }
            }
        }
        StateHasChanged();
    }

    private void ManageFilterValue(string filterName, ChangeEventArgs? args)
    {
        string filterType = null;
        // Criteria are matched by Name, so with duplicate names only the first one receives the
        // value.
        var filter = Criteria.Find(x => x.Name == filterName);
        if (filter != null)
        {
            filterType = filter.Type;
        }

        if (args != null)
        {
            // An empty or whitespace entry clears the value instead of storing an empty string or
            // zero.
            if (args.Value == null || string.IsNullOrWhiteSpace(args.Value.ToString()))
                filter.Value = null;
            else
                switch (filterType)
                {
                    case "long":
                        // Text that does not parse or is out of range, for example "40000" for a
                        // short, leaves no value.
                        filter.Value = long.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var longValue) ? longValue : null;
                        break;
                    case "short":
                        filter.Value = short.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var shortValue) ? shortValue : null;
                        break;
                    case "int":
                        filter.Value = int.TryParse(args.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var intValue) ? intValue : null;
                        break;
                    case "float":
                        // float, double and decimal convert with the invariant culture, where '.'
                        // is the decimal separator: "1.5" gives 1.5.
                        filter.Value = Convert.ToSingle(args.Value, CultureInfo.InvariantCulture);
                        break;
                    case "double":
                        filter.Value = Convert.ToDouble(args.Value, CultureInfo.InvariantCulture);
                        break;
                    case "decimal":
                        filter.Value = Convert.ToDecimal(args.Value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        // char and string land here and keep the raw text; a char criterion is not
                        // cut down to one character.
                        filter.Value = args.Value.ToString();
                        break;
                }
        }
    }

    public async Task OnSearch()
    {
        var pCriteria = CreatePropertyFilterListFromCriteria(this.Criteria);
        
        await FiltersChanged.InvokeAsync(pCriteria.ToArray());
    }

    public List<PropertyFilter> CreatePropertyFilterListFromCriteria(List<FilterCriteriaDto> criteria)
    {
        var propertyFilterList = new List<PropertyFilter>();
        foreach (var uiCriteria in criteria)
        {
            // A criterion counts as empty when Value, SelectedList and SelectedDate are all unset;
            // empty or unselected criteria are left out of the result entirely instead of being
            // sent with a null value.
            if (!uiCriteria.IsSelected || (uiCriteria.Value == null && (uiCriteria.SelectedList == null || uiCriteria.SelectedList.Count <= 0) && uiCriteria.SelectedDate == null))
                continue;

            // Multi-select keys are joined with '|' into one string: keys "3" and "7" give "3|7".
            if (uiCriteria.HasDropDown && uiCriteria.Type.ToLower().Contains("list"))
            {
                propertyFilterList.Add(new PropertyFilter(uiCriteria.Name,
                    uiCriteria.SelectedList.Any() ? string.Join('|', uiCriteria.SelectedList!) : null));
            }
            else if (uiCriteria.Type == "DateTime")
            {
                // Dates are sent as the date part only, formatted yyyy-MM-dd with the invariant
                // culture, so neither the time of day nor the user's locale changes the text.
                propertyFilterList.Add(new PropertyFilter(uiCriteria.Name,
                    uiCriteria.SelectedDate == null
                        ? null
                        : Convert.ToDateTime(uiCriteria.SelectedDate.Value).Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            }
            else
            {
                // Value is sent through its ToString, which for float, double and decimal values
                // follows the current culture.
                propertyFilterList.Add(new PropertyFilter(uiCriteria.Name, uiCriteria.Value?.ToString()));
            }
        }
        return propertyFilterList;
    }

    public async Task OnClearFilters()
    {
        // Every criterion is reset, hidden ones included, while IsSelected and DataMap stay, so
        // the same editors show again empty.
        foreach (var o in Criteria)
        {
            o.Value = null;
            o.SelectedList = null;
            o.SelectedDate = null;
        }
        
        // Only FiltersCleared fires, not FiltersChanged, so the parent decides whether to search
        // again.
        await FiltersCleared.InvokeAsync(true);
    }

    /// <summary>
    /// Determine Orientation of UI Items within the control
    /// </summary>
    [Parameter]
    public ObjectOrientation Orientation { get; set; } = ObjectOrientation.horizontal;
}
