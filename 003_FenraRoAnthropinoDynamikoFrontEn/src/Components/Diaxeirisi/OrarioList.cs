/*
 * Renders the schedule list page: a filter card, a server-paged Telerik grid of schedules and a
 * delete confirmation dialog. Each filter, when its value changes, hands a PropertyFilter of field
 * name and string value to the inherited OnFilterChanged. The grid asks for data through the
 * inherited ReadItems, and LoadSubset fetches a page from OrarioHttpService using SubsetRequest.
 * Deleting takes two steps: a row's trash button stores IdToDelete, which makes the dialog
 * visible, and the dialog then either runs DeleteOrario or clears the id. Both the delete and the
 * weekly-minutes action reload the grid once their server call has finished.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/Orario")]
public class OrarioList : BaseList<OrarioDetailDto>
{
    [Inject]
    public OrarioHttpService OrarioHttpService { get; set; }
    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }
    /// <summary>
    /// Options for the schedule-type filter, built once per instance from the EidosOrariou enum
    /// descriptions; each Pair's Key is what the combo box reports as its value, and its Value is
    /// the shown text.
    /// </summary>
    public List<Pair<int, string>> EidiOrariou { get; set; }
    /// <summary>
    /// Options for the working-days filter, built the same way from ImeresApasxolisisOrariou.
    /// </summary>
    public List<Pair<int, string>> ImeresApasxolisis { get; set; }
    /// <summary>
    /// Backing field of EinaiEleftheroFilter; null means the free-schedule filter is not set.
    /// </summary>
    private bool? _einaiEleftheroFilter;
    public OrarioList()
    {
        EidiOrariou = EnumHelper.GetDescriptionsList<EidosOrariou>();
        ImeresApasxolisis = EnumHelper.GetDescriptionsList<ImeresApasxolisisOrariou>();
    }

    /// <summary>
    /// Built anew on every read, so each render hands ActionsHandler a fresh list with the single
    /// weekly-minutes entry.
    /// </summary>
    private List<ActionMenuItem> Actions
    {
        get
        {
            return new List<ActionMenuItem>()
            {
                new ActionMenuItem()
                {
                    Section = "Υπολογισμός Λεπτών Εβδομαδιαίως",
                    OnItemClicked = async (o) => await OnYpologismosLeptonEvdomadiaiosClicked()
                },
            };
        }
    }

    /// <summary>
    /// Id of the row awaiting delete confirmation; a non-null value is what makes the
    /// ConfirmationDialog visible, so it must be cleared on both confirm and cancel.
    /// </summary>
    public int? IdToDelete { get; set; }

    /// <summary>
    /// Runs on dialog confirmation; the null guard means a confirm without a selected row does
    /// nothing.
    /// </summary>
    private async Task DeleteOrario()
    {
        if (IdToDelete != null)
        {
            // Awaited before IdToDelete is cleared, so if the delete throws, the id stays set and
            // the dialog stays open.
            await OrarioHttpService.Delete((int)IdToDelete);
            IdToDelete = null;
            // The pairs service's cached schedules are dropped after a delete, so they don't go on
            // reflecting the state before it.
            PairsHttpService.ClearCachedOraria();
            // Reloads the grid so the deleted row disappears from the current page.
            ReloadGridData();
        }
    }

    /// <summary>
    /// Handler for the "Υπολογισμός Λεπτών Εβδομαδιαίως" action; it waits for the server
    /// computation before reloading, so the grid shows the recomputed values.
    /// </summary>
    private async Task OnYpologismosLeptonEvdomadiaiosClicked()
    {
        await OrarioHttpService.YpologismosLeptonEvdomadiaios();
        ReloadGridData();
    }

    #region Filters
    /// <summary>
    /// Two-way bound to the "Ελεύθερο Ωράριο" combo box; unlike the other filters, it keeps its
    /// value in this component.
    /// </summary>
    public bool? EinaiEleftheroFilter
    {
        get => _einaiEleftheroFilter;
        set
        {
            // Skips unchanged values, so a rebinding that writes back the same value does not fire
            // a second filter request.
            if (_einaiEleftheroFilter == value) return;
            _einaiEleftheroFilter = value;
            // The setter cannot await, so the filter change is queued on the renderer's dispatcher
            // with InvokeAsync.
            InvokeAsync(async () =>
            {
                // A cleared box sends null, and a selection sends "True" or "False" from
                // bool.ToString().
                await OnFilterChanged(new PropertyFilter("einaiElefthero", _einaiEleftheroFilter?.ToString()));
            });
        }
    }
    #endregion Filters

    /// <summary>
    /// Override through which a grid page is fetched: the base list's SubsetRequest is sent as is,
    /// and the result replaces Subset.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await OrarioHttpService.GetSubset(SubsetRequest);
    }

    /// <summary>
    /// Hand-written render tree: sequence numbers mark each fixed position for Blazor's diffing, so
    /// an edit should keep every existing number attached to the same frame and give new frames
    /// unused numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", new RenderFragment(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(2, "Ωράρια");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenElement(4, "section");

        // Filters card
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between py-1");
        builder.AddMarkupContent(9, "<h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>\r\n            ");
        builder.OpenComponent<ActionsHandler>(10);
        builder.AddAttribute(11, "Actions", Actions);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n\r\n        ");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-body");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "row");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "form-group col-3");
        builder.AddMarkupContent(19, "<label>Περιγραφή</label>\r\n                    ");
        builder.OpenElement(20, "input");
        builder.AddAttribute(21, "class", "form-control");
        // Fires on the input's change event (blur or Enter), not on every keystroke; an empty box
        // sends an empty string.
        builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(23, "\r\n                ");

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "form-group col-3");
        builder.AddMarkupContent(26, "<label>Ημ.Απασχόλησης</label>\r\n                    ");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(27);
        builder.AddAttribute(28, "Class", "w-100");
        builder.AddAttribute(29, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(30, "Data", ImeresApasxolisis);
        builder.AddAttribute(31, "ValueField", "Key");
        builder.AddAttribute(32, "TextField", "Value");
        // The combo box has no Value binding, so its selection lives only in the control; clearing
        // it gives a null int?, and x.ToString() then yields an empty string rather than null.
        builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("ImeresApasxolisisOrariou", x.ToString()))));
        builder.AddAttribute(34, "Placeholder", "Επιλογή...");
        builder.AddAttribute(35, "Filterable", true);
        builder.AddAttribute(36, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(37, "\r\n                ");

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "form-group col-3");
        builder.AddMarkupContent(40, "<label>Είδος</label>\r\n                    ");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(41);
        builder.AddAttribute(42, "Class", "w-100");
        builder.AddAttribute(43, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(44, "Data", EidiOrariou);
        builder.AddAttribute(45, "ValueField", "Key");
        builder.AddAttribute(46, "TextField", "Value");
        // Same uncontrolled pattern as the working-days filter, keyed on "EidosOrariou".
        builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("EidosOrariou", x.ToString()))));
        builder.AddAttribute(48, "Placeholder", "Επιλογή...");
        builder.AddAttribute(49, "Filterable", true);
        builder.AddAttribute(50, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(51, "\r\n                ");

        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "form-group col-3");
        builder.AddMarkupContent(54, "<label>Ελεύθερο Ωράριο</label>\r\n\r\n                    ");
        // Telerik needs Value, ValueChanged and ValueExpression together for a bound combo box;
        // this expression tells it which property is bound.
        Expression<Func<bool?>> einaiEleftheroExpression = () => EinaiEleftheroFilter;
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(55);
        builder.AddAttribute(56, "Class", "w-100");
        builder.AddAttribute(57, "Filterable", true);
        builder.AddAttribute(58, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(59, "Data", UIUtils.YesNoPairs);
        builder.AddAttribute(60, "Placeholder", "Επιλογή...");
        builder.AddAttribute(61, "ValueField", "Key");
        builder.AddAttribute(62, "TextField", "Value");
        builder.AddAttribute(63, "Value", EinaiEleftheroFilter);
        // Routes the selection through the property setter, which fires the filter request.
        builder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value =>
        {
            EinaiEleftheroFilter = value;
        }));
        builder.AddAttribute(65, "ValueExpression", einaiEleftheroExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(66, "\r\n\r\n    ");

        // Grid card
        builder.OpenElement(67, "div");
        builder.AddAttribute(68, "class", "card");
        builder.OpenElement(69, "div");
        builder.AddAttribute(70, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.AddMarkupContent(71, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-clock mr-1\"></i>Ωράρια</h4>\r\n            ");
        builder.OpenComponent<NavLink>(72);
        builder.AddAttribute(73, "class", "btn btn-outline-light btn-sm my-auto");
        // Id 0 in the route opens the schedule form for a new record rather than an existing one.
        builder.AddAttribute(74, "href", "/Diaxeirisi/Orario/0");
        builder.AddAttribute(75, "ChildContent", new RenderFragment(linkBuilder =>
        {
            linkBuilder.AddMarkupContent(76, "\r\n                Δημιουργία\r\n            ");
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(77, "\r\n\r\n        ");
        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "card-body");
        // The page shows its own EgLoader driven by IsLoading, which is why the grid's built-in
        // loader container is switched off below.
        builder.OpenComponent<EgLoader>(80);
        builder.AddAttribute(81, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(82, "\r\n\r\n            ");

        builder.OpenComponent<TelerikGrid<OrarioDetailDto>>(83);
        builder.AddAttribute(84, "EnableLoaderContainer", false);
        // Paging and sorting are requested through OnRead, so page size comes from
        // SelectedPageSize rather than a fixed number.
        builder.AddAttribute(85, "Pageable", true);
        builder.AddAttribute(86, "Sortable", true);
        builder.AddAttribute(87, "Resizable", true);
        builder.AddAttribute(88, "PageSize", SelectedPageSize);
        builder.AddAttribute(89, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(90, "GridColumns", new RenderFragment(BuildGridColumns));
        // Stores the rendered grid in the inherited Grid property once the component exists, for
        // use outside the render pass.
        builder.AddComponentReferenceCapture(163, grid =>
        {
            Grid = (TelerikGrid<OrarioDetailDto>)grid;
        });
        builder.CloseComponent();
        builder.AddMarkupContent(164, "\r\n\r\n            ");

        builder.OpenComponent<EgMultiToggleButton>(165);
        builder.AddAttribute(166, "Data", AvailablePageSizes);
        builder.AddAttribute(167, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // The page-size toggle passes the chosen option to the inherited PageSizeChanged.
        builder.AddAttribute(168, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(169, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(170);
        builder.AddAttribute(171, "OnConfirm", EventCallback.Factory.Create(this, DeleteOrario));
        // Visibility is derived from IdToDelete rather than held separately, so setting or
        // clearing the id is enough to show or hide the dialog.
        builder.AddAttribute(172, "Visible", IdToDelete.HasValue);
        // Cancel only drops the pending id; nothing is sent to the server.
        builder.AddAttribute(173, "OnCancel", EventCallback.Factory.Create(this, (object _) =>
        {
            IdToDelete = null;
        }));
        builder.AddAttribute(174, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Ωράριο;");
        builder.AddAttribute(175, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the grid columns as a separate fragment; its templates receive each row as object and
    /// cast it back to the row type.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(91);
        columns.AddAttribute(92, "Field", "Perigrafi");
        columns.AddAttribute(93, "Title", "Περιγραφή");
        columns.AddAttribute(94, "Width", "300px");
        columns.AddAttribute(95, "Resizable", false);
        columns.CloseComponent();
        columns.AddMarkupContent(96, "\r\n                    ");

        columns.OpenComponent<GridColumn>(97);
        columns.AddAttribute(98, "Field", "ImeresApasxolisisOrariou");
        columns.AddAttribute(99, "Title", "Ημέρες");
        columns.AddAttribute(100, "Width", "100px");
        // Shows the enum's description text instead of its raw numeric value.
        columns.AddAttribute(101, "Template", new RenderFragment<object>(context => cell =>
        {
            var item = context as OrarioDetailDto;
            cell.AddContent(102, EnumHelper.GetDescription(item.ImeresApasxolisisOrariou));
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(103, "\r\n                    ");

        columns.OpenComponent<GridColumn>(104);
        columns.AddAttribute(105, "Field", "EidosOrariou");
        columns.AddAttribute(106, "Title", "Είδος");
        columns.AddAttribute(107, "Width", "100px");
        columns.AddAttribute(108, "Template", new RenderFragment<object>(context => cell =>
        {
            var item = context as OrarioDetailDto;
            cell.AddContent(109, EnumHelper.GetDescription(item.EidosOrariou));
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(110, "\r\n                    ");

        columns.OpenComponent<GridColumn>(111);
        columns.AddAttribute(112, "Field", "EidosOrariou");
        columns.AddAttribute(113, "Title", "Ελέυθερο");
        columns.AddAttribute(114, "Sortable", false);
        columns.AddAttribute(115, "Width", "100px");
        // Shows a green check when IsEleftheroOrario() is true and empty markup otherwise; sorting
        // is off for this column.
        columns.AddAttribute(116, "Template", new RenderFragment<object>(context => cell =>
        {
            var item = context as OrarioDetailDto;
            cell.OpenElement(117, "div");
            cell.AddAttribute(118, "class", "d-flex align-items-center justify-content-center");
            cell.AddContent(119, new MarkupString(item.IsEleftheroOrario() ? "<i class='fas fa-check text-success'></i>" : ""));
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(120, "\r\n                    ");

        columns.OpenComponent<GridColumn>(121);
        columns.AddAttribute(122, "Field", "OresEvdomadiaios");
        columns.AddAttribute(123, "Title", "Ώρες Εβδομαδιαίως");
        columns.AddAttribute(124, "Sortable", false);
        columns.AddAttribute(125, "Width", "150px");
        columns.AddAttribute(126, "Resizable", false);
        columns.AddAttribute(127, "Template", new RenderFragment<object>(context => cell =>
        {
            var item = context as OrarioDetailDto;
            cell.OpenElement(128, "div");
            cell.AddAttribute(129, "class", "d-flex align-items-center justify-content-center");
            // Flags rows with no weekly hours: a value of 0 renders the warning icon followed by
            // "0", while 37.5 renders just "37.5".
            if (item.OresEvdomadiaios <= 0)
            {
                cell.AddMarkupContent(130, "<small class=\"text-warning mr-1\"><i class=\"fas fa-exclamation-circle\"></i></small>");
            }
            cell.AddContent(131, item.OresEvdomadiaios);
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(132, "\r\n                    ");

        columns.OpenComponent<GridColumn>(133);
        columns.AddAttribute(134, "Field", "AnalysiOrariou");
        columns.AddAttribute(135, "Title", "Ανάλυση Ώραρίου");
        columns.AddAttribute(136, "Sortable", false);
        columns.AddAttribute(137, "Width", "300px");
        columns.AddAttribute(138, "Resizable", false);
        columns.AddAttribute(139, "Template", new RenderFragment<object>(context => cell =>
        {
            var item = context as OrarioDetailDto;
            cell.OpenElement(140, "div");
            cell.AddAttribute(141, "class", "d-flex flex-column");
            // One stacked line per VardiesDictionary entry in the form "key: value"; an empty
            // dictionary leaves the cell's div empty.
            foreach (var vardia in item.VardiesDictionary)
            {
                // Reusing the same sequence numbers on each loop pass is allowed in Blazor, since
                // each pass adds sibling frames at the same code position.
                cell.OpenElement(142, "span");
                cell.AddContent(143, vardia.Key + ": " + vardia.Value);
                cell.CloseElement();
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(144, "\r\n                    ");

        columns.OpenComponent<GridColumn>(145);
        columns.AddAttribute(146, "Field", "Id");
        columns.AddAttribute(147, "Title", "Ενέργεις");
        columns.AddAttribute(148, "Width", "80px");
        columns.AddAttribute(149, "Resizable", false);
        columns.AddAttribute(150, "Template", new RenderFragment<object>(context => cell =>
        {
            var itm = context as OrarioListDto;
            cell.OpenElement(151, "div");
            cell.AddAttribute(152, "class", "d-flex align-items-center justify-content-center");
            cell.OpenComponent<NavLink>(153);
            cell.AddAttribute(154, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
            // Edit link to the schedule's own id in the same route the Create button uses with 0.
            cell.AddAttribute(155, "href", $"/diaxeirisi/Orario/{itm.Id}");
            cell.AddAttribute(156, "ChildContent", new RenderFragment(linkBuilder =>
            {
                linkBuilder.AddMarkupContent(157, "<i class=\"fas fa-edit\"></i>");
            }));
            cell.CloseComponent();
            cell.AddMarkupContent(158, "\r\n                                ");
            cell.OpenElement(159, "button");
            cell.AddAttribute(160, "class", "my-0 btn btn-sm btn-outline-danger");
            // Only records the row id; the actual delete waits for confirmation in the dialog.
            cell.AddAttribute(161, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) =>
            {
                IdToDelete = itm.Id;
            }));
            cell.AddMarkupContent(162, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }
}
