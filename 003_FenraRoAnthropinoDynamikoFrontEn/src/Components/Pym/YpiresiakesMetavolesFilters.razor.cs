/*
 * Renders a filter card with two multi-selects (change kind, origin) and a from/to event-date
 * range, plus a print button in the header. Each control change updates the component's own
 * selection state and then sends a single PropertyFilter to the parent through FilterChanged. The
 * origin list is narrowed on every render by the currently selected kinds. The print button builds
 * a form from the same selections, plus the ErgazomenosId filter taken from the parent's
 * SubsetRequest, and posts it through a JavaScript helper to the report page.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Pym;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class YpiresiakesMetavolesFilters : ComponentBase
{
    /// <summary>
    /// Supplied by the parent; GetReport reads only its filter named ErgazomenosId and uses it as
    /// the employee id for the printed report.
    /// </summary>
    [Parameter]
    public SubsetRequest? SubsetRequest { get; set; }
    /// <summary>
    /// Raised once per changed control, carrying only that control's property name and value, so
    /// the parent must merge it into its own filter set.
    /// </summary>
    [Parameter] public EventCallback<PropertyFilter> FilterChanged { get; set; }
    [Parameter] public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
    /// <summary>
    /// Key is the bound value and Value is the displayed text; each Key is also cast to the
    /// EidosMetavolis flags enum when narrowing origins.
    /// </summary>
    [Parameter] public List<Pair<int, string>> EidiMetavolis { get; set; }
    [Parameter] public List<ProelefsiMetavolisDto> ProelefseisMetavolis { get; set; }
    [Inject] private IJSRuntime _jSRuntime { get; set; }
    /// <summary>
    /// With no kinds selected, every origin is listed; otherwise an origin stays if its
    /// EidiMetavolisPouAfora flags contain any selected kind. For example, selecting kind 2 keeps
    /// an origin flagged 6 (2|4) and drops one flagged 4. HasFlag on a zero value is always true,
    /// so a selected kind with Key 0 keeps every origin.
    /// </summary>
    public List<ProelefsiMetavolisDto> ProelefseisMetavolisFiltered => 
        ProelefseisMetavolis != null ? ProelefseisMetavolis.Where(pm => SelectedEidiMetavolis.Count() == 0 || SelectedEidiMetavolis.Any(sem => pm.EidiMetavolisPouAfora.HasFlag((EidosMetavolis)sem))).ToList() :
            new List<ProelefsiMetavolisDto>();
    
    public DateTime? SelectedImerominiaGegonotosApo { get; set; }
    public DateTime? SelectedImerominiaGegonotosEos { get; set; }

    public ReportMenuItem? SelectedReportForPrint { get; set; }

    /// <summary>
    /// Rebuilt from scratch on each GetReport call, so earlier entries never carry over into a
    /// later print.
    /// </summary>
    public Dictionary<string, object> FormValues { get; set; } = new();

    public List<int> SelectedProelefseis { get; set; } = new();
    public List<int> SelectedEidiMetavolis { get; set; } = new();

    /// <summary>
    /// A new instance is created on each read, so nothing set on it survives between renders or
    /// clicks.
    /// </summary>
    private ReportMenuItem MetavolesReport => new ReportMenuItem() { Section = "Εκτύπωση Υπηρεσιακών Μεταβολών", 
        Page = "/ProsopikoViewReports/YpiresiakesMetavolesErgazomenou",
        PostInNewTab = true };

    /// <summary>
    /// Stores the selection before notifying the parent, so the re-render that follows filters the
    /// origin list by the new kinds.
    /// </summary>
    private async Task OnEidosMetavolisFilterChanged(List<int> e)
    {
        SelectedEidiMetavolis = e;
        // The filter name EidosMetavolis matches the form key used in GetReport, so the on-screen
        // filter and the printed report use the same name.
        await FilterChanged.InvokeAsync(new PropertyFilter("EidosMetavolis", FilterHelper.EnumerableToPropertyFilterValue(SelectedEidiMetavolis, false)));
        StateHasChanged();
    }

    private async Task OnProelefseisMetavolisFilterChanged(List<int> e)
    {
        SelectedProelefseis = e;
        await FilterChanged.InvokeAsync(new PropertyFilter("ProelefsiMetavolisId", FilterHelper.EnumerableToPropertyFilterValue(SelectedProelefseis, false)));
        StateHasChanged();
    }

    /// <summary>
    /// An item with its own OnItemClicked handler takes over completely and is passed null; only
    /// items without one go on to the form post.
    /// </summary>
    private async Task OnReportItemClicked(ReportMenuItem reportItem)
    {
        SelectedReportForPrint = reportItem;
        if (SelectedReportForPrint.OnItemClicked != null)
        {
            SelectedReportForPrint.OnItemClicked(null);
        }
        else
        {
            await GetReport();
        }
    }

    public async Task GetReport()
    {
        // Reports with a SubSectionList produce no post here; only a flat report item is printed
        // directly.
        if (SelectedReportForPrint.SubSectionList == null)
        {
            FormValues = new Dictionary<string, object>()
        {
            { "ImerominiaGegonotosApo", SelectedImerominiaGegonotosApo },
            { "ImerominiaGegonotosEos", SelectedImerominiaGegonotosEos },
        };
            // The employee id comes from the parent's current filters rather than from a parameter
            // of this component, so the printed report follows whatever employee the parent is
            // filtering on.
            string? ergazomenosId = SubsetRequest?.Filters?.FirstOrDefault(f => f.PropertyName == "ErgazomenosId")?.Filter;
            UIUtils.AddListValuesToFormRequest(new List<int>() { int.Parse(ergazomenosId) }, "ErgazomenosId", FormValues);
            UIUtils.AddListValuesToFormRequest(SelectedProelefseis, "ProelefsiMetavolisId", FormValues);
            UIUtils.AddListValuesToFormRequest(SelectedEidiMetavolis, "EidosMetavolis", FormValues);
            // A new Guid in the form id gives each print its own form name, so repeated clicks
            // don't share one form element.
            await _jSRuntime.InvokeVoidAsync("taldevelBlazor.createFormAndPost", $"metavolesFiltersForm-{Guid.NewGuid()}", SelectedReportForPrint.Page, FormValues,
                    SelectedReportForPrint.PostInNewTab);
            // Cleared after posting so the next click starts again from the item passed to
            // OnReportItemClicked.
            SelectedReportForPrint = null;
        }
    }

    private async Task OnDateFilterChanged(string propertyName, DateTime? value)
    {
        // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss string; a cleared picker sends a
        // null value for that property.
        await FilterChanged.InvokeAsync(new PropertyFilter(propertyName, value?.ToString("s")));
    }

    /// <summary>
    /// Sequence numbers are fixed literals so that Blazor's diff matches frames across renders;
    /// gaps between them are harmless, but they must not be computed or reused for different
    /// elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card mt-0 mb-0");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(4, "<h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "type", "button");
        // The SubSectionList check is repeated here and on the next two lines; with subsections,
        // the button gets the p-1 class and its click neither triggers the default action nor
        // propagates.
        builder.AddAttribute(7, "class", "btn btn-outline-light btn-sm mb-0 " + (MetavolesReport.SubSectionList != null ? "p-1" : ""));
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnReportItemClicked(MetavolesReport)));
        builder.AddEventPreventDefaultAttribute(9, "onclick", MetavolesReport.SubSectionList != null);
        builder.AddEventStopPropagationAttribute(10, "onclick", MetavolesReport.SubSectionList != null);
        builder.AddMarkupContent(11, "<i class=\"fas fa-print\"></i> ");
        builder.AddContent(12, MetavolesReport.Section);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-body");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "row my-2");

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "form-group col-md-3");
        builder.AddMarkupContent(20, "<label>Είδος</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(21);
        builder.AddAttribute(22, "Class", "w-100");
        builder.AddAttribute(23, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(24, "Filterable", true);
        builder.AddAttribute(25, "Placeholder", "Επιλογή...");
        builder.AddAttribute(26, "Data", EidiMetavolis);
        builder.AddAttribute(27, "ValueField", "Key");
        builder.AddAttribute(28, "TextField", "Value");
        builder.AddAttribute(29, "Value", SelectedEidiMetavolis);
        // Value, ValueChanged and ValueExpression together stand in for @bind-Value; the
        // expression tells the Telerik component which property it is bound to.
        Expression<Func<List<int>>> eidiExpression = () => SelectedEidiMetavolis;
        builder.AddAttribute(30, "ValueExpression", eidiExpression);
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, e => OnEidosMetavolisFilterChanged(e)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "form-group col-md-3");
        builder.AddMarkupContent(35, "<label>Προέλευση</label>");
        builder.OpenComponent<TelerikMultiSelect<ProelefsiMetavolisDto, int>>(36);
        builder.AddAttribute(37, "Class", "w-100");
        builder.AddAttribute(38, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(39, "Filterable", true);
        builder.AddAttribute(40, "Placeholder", "Επιλογή...");
        // Bound to the computed list, so the available origins change whenever the kind selection
        // triggers a re-render.
        builder.AddAttribute(41, "Data", ProelefseisMetavolisFiltered);
        builder.AddAttribute(42, "ValueField", "Id");
        builder.AddAttribute(43, "TextField", "Perigrafi");
        builder.AddAttribute(44, "Value", SelectedProelefseis);
        Expression<Func<List<int>>> proelefseisExpression = () => SelectedProelefseis;
        builder.AddAttribute(45, "ValueExpression", proelefseisExpression);
        builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, e => OnProelefseisMetavolisFilterChanged(e)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "form-group col-md-3");
        builder.AddMarkupContent(50, "<label>Ημ. Γεγονότος Από</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(51);
        // The lambda reads the property when it is invoked, not when the tree is rendered, so it
        // sends the value that ValueChanged has already stored.
        builder.AddAttribute(52, "OnChange", EventCallback.Factory.Create<object>(this, () => OnDateFilterChanged("ImerominiaGegonotosApo", SelectedImerominiaGegonotosApo)));
        builder.AddAttribute(53, "Value", SelectedImerominiaGegonotosApo);
        // Only updates local state; the parent is notified separately through the OnChange handler
        // above.
        builder.AddAttribute(54, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SelectedImerominiaGegonotosApo = value));
        Expression<Func<DateTime?>> apoExpression = () => SelectedImerominiaGegonotosApo;
        builder.AddAttribute(55, "ValueExpression", apoExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "form-group col-md-3");
        builder.AddMarkupContent(59, "<label>Ημ. Γεγονότος Έως</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(60);
        // Same pattern as the start-date picker, reporting under ImerominiaGegonotosEos.
        builder.AddAttribute(61, "OnChange", EventCallback.Factory.Create<object>(this, () => OnDateFilterChanged("ImerominiaGegonotosEos", SelectedImerominiaGegonotosEos)));
        builder.AddAttribute(62, "Value", SelectedImerominiaGegonotosEos);
        builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SelectedImerominiaGegonotosEos = value));
        Expression<Func<DateTime?>> eosExpression = () => SelectedImerominiaGegonotosEos;
        builder.AddAttribute(64, "ValueExpression", eosExpression);
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the row, the card body and the outer card, in that order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

}
