/*
 * Shows a modal print window that holds a PDF viewer and, when the document type has filter
 * criteria, a side panel of dynamic filters. OnInitialized loads the criteria for TyposEggrafouId
 * and turns the panel off if there are none. After the first render, any InitialFilters are
 * applied through the captured DynamicFilters reference, and PrintOnInitialize is set to true if
 * it is unset, so the viewer appears on the next render. Filter changes replace Filters and
 * refresh the viewer's report. Checkbox selections in the sidebar fetch data sets for criteria
 * that have no DataMap.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Printing;

public class PrintPreview : ComponentBase
{
    [Parameter]
    public TiposEggrafou TyposEggrafouId { get; set; }
    [Parameter]
    public EventCallback<bool> ClosePrint { get; set; }
    [Parameter]
    public BaseHttpSeviceWithReports PrintHttpService { get; set; }
    [Parameter]
    public object EntityId { get; set; }
    /// <summary>
    /// A null value means undecided. Until this is true, a prompt heading is rendered instead of
    /// the viewer.
    /// </summary>
    [Parameter]
    public bool? PrintOnInitialize { get; set; }

    /// <summary>
    /// OnInitialized clears this when the service returns no criteria. That hides the panel and
    /// makes SetInitialFilters return early.
    /// </summary>
    [Parameter]
    public bool HasFilters { get; set; } = true;
    /// <summary>
    /// Entries are matched to the loaded criteria by Name. Entries with no matching criterion are
    /// ignored.
    /// </summary>
    [Parameter]
    public List<FilterCriteriaDto> InitialFilters { get; set; } = new();

    [Inject] private PrintFiltersDataService PrintFiltersDataService { get; set; }
    [Inject] DynamicFiltersHttpSevice DynamicFiltersHttpSevice { get; set; }
    public bool IsLoading { get; set; }
    public bool IsFiltersSidebarVisible { get; set; }
    private FinancePdfViewer FinancePdfViewer { get; set; }
    /// <summary>
    /// The same list instance is given to DynamicFilters and to the sidebar checkboxes. Its items
    /// are changed in place.
    /// </summary>
    public List<FilterCriteriaDto> FilterCriteria { get; set; } = new();
    /// <summary>
    /// This stays null until initial filters, a filter change or a clear sets it.
    /// </summary>
    public List<PropertyFilter> Filters { get; set; }
    public bool ShowFilters { get; set; }
    private DynamicFilters DynamicFilters { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddComponentParameter(1, "Modal", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "Width", "90%");
        builder.AddComponentParameter(4, "Centered", true);
        builder.AddComponentParameter(5, "Height", "90%");
        builder.AddComponentParameter(6, "Draggable", false);
        builder.AddComponentParameter(7, "Class", "display-on-top printing-modal");
        builder.AddAttribute(8, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(9, "<div><strong>Εκτύπωση</strong></div>");
        }));
        builder.AddAttribute(10, "WindowContent", (RenderFragment)RenderWindowContent);
        builder.AddAttribute(61, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(62);
            actions.AddComponentParameter(63, "Name", "Close");
            // The callback passes false as the bool argument.
            actions.AddComponentParameter(64, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => { await ClosePrint.InvokeAsync(); }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderWindowContent(RenderTreeBuilder content)
    {
        content.OpenElement(11, "div");
        content.AddAttribute(12, "class", "d-flex justify-content-start w-100");

        content.OpenElement(13, "div");
        // The viewer column narrows to 70% only when the 30% filter column below is also rendered,
        // because both use the same condition.
        content.AddAttribute(14, "style", "width: " + (ShowFilters && HasFilters ? "70%" : "100%"));
        // GetValueOrDefault treats null as false. On the first render the prompt shows, and the
        // viewer appears only after OnAfterRenderAsync fills in true.
        if (PrintOnInitialize.GetValueOrDefault())
        {
            content.OpenComponent<FinancePdfViewer>(15);
            content.AddComponentParameter(16, "EntityId", EntityId);
            content.AddComponentParameter(17, "PrintHttpService", PrintHttpService);
            // The viewer can hide or show the filter panel through this callback. Because the
            // callback has this component as its receiver, the assignment is followed by a
            // rerender.
            content.AddComponentParameter(18, "ShowFilters", EventCallback.Factory.Create<bool>(this, show => { ShowFilters = show; }));
            content.AddComponentParameter(19, "Filters", Filters);
            content.AddComponentParameter(20, "HasFilters", HasFilters);
            content.AddComponentParameter(21, "TyposEggrafouId", TyposEggrafouId);
            // This reference is what OnFiltersChanged and OnFiltersCleared call into once the
            // viewer has been rendered.
            content.AddComponentReferenceCapture(22, value => FinancePdfViewer = (FinancePdfViewer)value);
            content.CloseComponent();
        }
        else
        {
            content.AddMarkupContent(23, "<h3>Παρακαλώ επιλέξτε φίλτρα και στη συνέχεια το κουμπί της Αναζήτησης.</h3>");
        }
        content.CloseElement();

        if (HasFilters && ShowFilters)
        {
            content.OpenElement(24, "div");
            content.AddAttribute(25, "style", "width: 30%");
            content.OpenElement(26, "div");
            content.AddAttribute(27, "class", "d-flex flex-column gap-2 p-2");
            content.AddMarkupContent(28, "<div class=\"d-flex align-self-start gap-2\"><h5 class=\"my-2\">Φίλτρα Εκτύπωσης</h5>\r\n"
                + "<div class=\"d-flex align-self-center gap-2\"><button type=\"button\" class=\"btn btn-primary btn-sm\" data-bs-toggle=\"offcanvas\" data-bs-target=\"#printfiltraSidebar\"><i class=\"fa fa-plus-minus\"></i></button></div></div>\r\n");

            content.OpenComponent<DynamicFilters>(29);
            content.AddComponentParameter(30, "Criteria", FilterCriteria);
            content.AddComponentParameter(31, "Orientation", ObjectOrientation.vertical);
            content.AddComponentParameter(32, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, new Func<PropertyFilter[], Task>(OnFiltersChanged)));
            // The callback is typed as bool, but the handler ignores the argument.
            content.AddComponentParameter(33, "FiltersCleared", EventCallback.Factory.Create<bool>(this, new Func<Task>(OnFiltersCleared)));
            content.AddComponentReferenceCapture(34, value => DynamicFilters = (DynamicFilters)value);
            content.CloseComponent();

            content.OpenElement(36, "span");
            content.AddAttribute(37, "style", "position: relative");
            content.OpenComponent<RightSidebar>(38);
            content.AddComponentParameter(39, "Id", "printfiltraSidebar");
            content.AddComponentParameter(40, "OffCanvasTitle", "Επιλέξτε Φίλτρα");
            // IsButtonClicked and IsButtonClickedChanged form a two-way binding that keeps the
            // sidebar's open state in IsFiltersSidebarVisible.
            content.AddComponentParameter(41, "IsButtonClicked", IsFiltersSidebarVisible);
            content.AddComponentParameter(42, "IsButtonClickedChanged", EventCallback.Factory.Create<bool>(this, visible => { IsFiltersSidebarVisible = visible; }));
            content.AddAttribute(43, "ChildContent", (RenderFragment)RenderFilterSelection);
            content.CloseComponent();
            content.CloseElement();

            content.CloseElement();
            content.CloseElement();
        }

        content.CloseElement();
    }

    private void RenderFilterSelection(RenderTreeBuilder selection)
    {
        selection.OpenElement(44, "div");
        selection.AddAttribute(45, "class", "row");
        selection.AddAttribute(46, "style", "font-size: x-large;");
        // Hidden criteria get no checkbox. They stay in FilterCriteria and are still considered by
        // OnSelectedFiltersChanged.
        foreach (var item in FilterCriteria.Where(x => !x.IsHiddenFromUI))
        {
            selection.OpenElement(47, "div");
            selection.AddAttribute(48, "class", "col-12");
            selection.OpenComponent<TelerikCheckBox<bool>>(49);
            // The criterion Name is used both as the checkbox id and as the label's target, so a
            // duplicate name would tie a label to the wrong box.
            selection.AddComponentParameter(50, "Id", item.Name);
            selection.AddComponentParameter(51, "Class", "form-check-input");
            selection.AddComponentParameter(52, "Value", item.IsSelected);
            selection.AddComponentParameter(53, "ValueChanged", EventCallback.Factory.Create<bool>(this, async val =>
            {
                // The flag is written on the shared criterion before the fetch, so
                // OnSelectedFiltersChanged sees the new selection.
                item.IsSelected = val;
                await OnSelectedFiltersChanged();
            }));
            selection.AddComponentParameter(54, "Size", "sm");
            selection.CloseComponent();
            selection.AddMarkupContent(55, " ");
            selection.OpenElement(56, "label");
            selection.AddAttribute(57, "for", item.Name);
            selection.AddAttribute(58, "class", "ml-2 mb-0");
            selection.AddAttribute(59, "style", "font-size: 0.8rem;");
            selection.AddContent(60, item.Label);
            selection.CloseElement();
            selection.CloseElement();
        }
        selection.CloseElement();
    }

    protected override void OnInitialized()
    {
        if (HasFilters)
        {
            // The panel starts visible, so DynamicFilters is rendered in the first pass and its
            // reference is set by the time OnAfterRenderAsync runs.
            ShowFilters = true;
            FilterCriteria = PrintFiltersDataService.GetPrintFilterCriteria(TyposEggrafouId).ToList();
            if (!FilterCriteria.Any()) HasFilters = false;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Initial filters are applied only when both lists have items. Otherwise Filters keeps
            // its current value.
            if (FilterCriteria.Any() && InitialFilters.Any())
            {
                await SetInitialFilters();
            }

            // Only a null is replaced. A false passed in by the parent stays false until
            // OnFiltersChanged sets it. StateHasChanged forces the second render in which the
            // viewer can appear with the Filters set above.
            PrintOnInitialize ??= true;
            StateHasChanged();
        }
    }

    protected async Task OnSelectedFiltersChanged()
    {
        // Nothing happens when no criterion is selected, including right after the last box is
        // unchecked.
        if (FilterCriteria.Any(x => x.IsSelected))
        {
            // Keeps every criterion, selected or not, whose DataMap is null or empty. For example,
            // with A holding 3 entries and B null, only B is sent.
            var filtersWithDataMap = FilterCriteria.Except(FilterCriteria.Where(x => x.DataMap != null && x.DataMap.Count > 0)).ToList();
            if (filtersWithDataMap.Any())
            {
                // The response is matched back by Name. Criteria missing from the response keep
                // their DataMap, and returned items with no matching name are ignored.
                filtersWithDataMap = (await DynamicFiltersHttpSevice.GetDynamicFiltersDataSets(filtersWithDataMap)).ToList();
                foreach (var filterCriteria in FilterCriteria)
                {
                    if (filtersWithDataMap.Any(x => x.Name == filterCriteria.Name))
                    {
                        // If the response repeats a name, the first item with that name is used.
                        filterCriteria.DataMap = filtersWithDataMap.First(x => x.Name == filterCriteria.Name).DataMap;
                    }
                }
            }
            StateHasChanged();
        }
    }

    private async Task SetInitialFilters()
    {
        if (HasFilters == false) return;

        List<FilterCriteriaDto> selectedFilters = new();
        foreach (var filter in InitialFilters)
        {
            var selectedFilter = FilterCriteria.FirstOrDefault(x => x.Name == filter.Name);
            if (selectedFilter != null)
            {
                // Copies the incoming values onto the loaded criterion so the panel shows them.
                selectedFilter.Value = filter.Value;
                selectedFilter.DataMap = filter.DataMap;
                selectedFilter.IsSelected = filter.IsSelected;
                selectedFilter.IsDisabled = filter.IsDisabled;
                selectedFilter.IsHiddenFromUI = filter.IsHiddenFromUI;
                // Only the incoming entry is forced to selected. The loaded criterion keeps the
                // IsSelected value copied from the entry above.
                filter.IsSelected = true;
                selectedFilters.Add(filter);
            }
        }

        // The property filters are built from the collected InitialFilters entries, not from the
        // loaded criteria. If no names matched, the list may be empty.
        Filters = DynamicFilters.CreatePropertyFilterListFromCriteria(selectedFilters);
    }

    protected async Task OnFiltersChanged(params PropertyFilter[] propertyFilters)
    {
        Filters = propertyFilters.ToList();
        // Setting the flag makes the viewer render if it was not shown yet. In that case the
        // reference is still null, so no refresh is made and the viewer gets Filters as a
        // parameter.
        PrintOnInitialize = true;
        if (FinancePdfViewer != null) await FinancePdfViewer.RefreshReport(Filters);
    }

    protected async Task OnFiltersCleared()
    {
        // Filters is created if it is null so that Clear and RefreshReport get an empty list.
        // Clearing in place also empties the list instance already given to the viewer.
        Filters ??= new();
        Filters.Clear();
        if (FinancePdfViewer != null) await FinancePdfViewer.RefreshReport(Filters);
    }
}
