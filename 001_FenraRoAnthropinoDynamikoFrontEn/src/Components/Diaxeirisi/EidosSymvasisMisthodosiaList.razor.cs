/*
 * Shows a filterable, paged Telerik grid of EidosSymvasisMisthodosiaListDto rows, with links to an
 * edit page and a confirmed delete. The page is built directly with RenderTreeBuilder calls. On
 * initialization it loads the SchesiErgasias pairs used by the filter combo box, and LoadSubset
 * fetches each page from the HTTP service using the inherited SubsetRequest. Both filter inputs
 * report changes to the inherited OnFilterChanged as PropertyFilter name/value pairs. Deleting
 * takes two steps tracked in IdToDelete: a row button sets it, which shows the ConfirmationDialog,
 * and confirming or cancelling clears it again.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

[Route("/Diaxeirisi/EidosSymvasisMisthodosia")]
[Authorize]
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
[Authorize]
public class EidosSymvasisMisthodosiaList : BaseList<EidosSymvasisMisthodosiaListDto>
{
    [Inject] public EidosSymvasisMisthodosiaHttpService EidosSymvasisMisthodosiaHttpService { get; set; }
    /// <summary>
    /// Source of the enum pairs loaded in OnInitializedAsync.
    /// </summary>
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; }


    /// <summary>
    /// Key/Value pairs shared by the filter combo box and the column editor; each combo shows Value
    /// and stores Key. It stays null until the request in OnInitializedAsync completes, so the
    /// first render passes null as the combo's Data.
    /// </summary>
    public List<Pair<int, string>> ScheseisErgasias { get; set; } 


    public int? EditModelId { get; set; }
    /// <summary>
    /// Id of the row awaiting delete confirmation. The dialog's Visible attribute is computed from
    /// IdToDelete.HasValue on each render, so this field alone decides whether the dialog is open.
    /// </summary>
    public int? IdToDelete { get; set; }



    protected override async Task OnInitializedAsync()
    {
        // Blazor renders once while this await is pending, then renders again after it completes,
        // which gives the combo box its list.
        ScheseisErgasias = await PairsHttpService.GetEnumPairs("SchesiErgasias");

    }

    public async override Task LoadSubset()
    {
        // Replaces the inherited Subset with the page described by SubsetRequest; the literal
        // "GetListSubset" is passed to GetSubset along with the request.
        Subset = await EidosSymvasisMisthodosiaHttpService.GetSubset<EidosSymvasisMisthodosiaListDto>(SubsetRequest, "GetListSubset");
    }


    public void OnEditModalClose()
    {
        EditModelId = null;
        ReloadGridData();
    }

    /// <summary>
    /// Bound to the dialog's OnConfirm. The null check lets a confirm with no pending id skip the
    /// server call. The id is still cleared and the grid still reloaded in that case.
    /// </summary>
    public async Task DeleteRow()
    {
        if (IdToDelete != null)
        {
            await EidosSymvasisMisthodosiaHttpService.Delete((int)IdToDelete);
        }
        // Clearing the id before the reload hides the dialog on the next render, whether or not a
        // delete was sent.
        IdToDelete = null;
        ReloadGridData();

    }

    /// <summary>
    /// Sequence numbers are hard-coded per source position so Blazor's diff can match frames across
    /// renders. When editing, keep each one constant and increasing within this builder; gaps
    /// between them are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(2, "Είδη Σύμβασης")));
        builder.CloseComponent();

        builder.OpenElement(4, "section");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body row");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "form-group col-6");
        builder.AddMarkupContent(12, "<label>Περιγραφή</label>");
        builder.OpenElement(13, "input");
        builder.AddAttribute(14, "class", "form-control");
        // The onchange event fires when the value is committed, on blur or Enter, not on each
        // keystroke. e.Value?.ToString() turns a missing value into null, which is sent as the
        // Perigrafi filter value.
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => OnFilterChanged(new PropertyFilter(nameof(EidosSymvasisMisthodosiaListDto.Perigrafi), e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "form-group col-6");
        builder.AddMarkupContent(19, "<label>Σχέση Εργασίας</label>");
        // The bound value type is int? so the selection can be cleared; its Key holds the enum's
        // integer value.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(20);
        builder.AddAttribute(21, "Class", "w-100");
        builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(23, "Data", ScheseisErgasias);
        builder.AddAttribute(24, "TextField", "Value");
        builder.AddAttribute(25, "ValueField", "Key");
        // x.ToString() turns the selected Key into filter text, for example Key 3 becomes "3".
        // With AllowCustom false, only listed pairs can be chosen.
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? x) => OnFilterChanged(new PropertyFilter(nameof(EidosSymvasisMisthodosiaListDto.SchesiErgasias), x.ToString()))));
        builder.AddAttribute(27, "Placeholder", "Επιλογή...");
        builder.AddAttribute(28, "AutoClear", true);
        builder.AddAttribute(29, "AllowCustom", false);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "card");

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.AddMarkupContent(35, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-file-signature mr-1\"></i>Είδη Σύμβασης</h4>");
        builder.OpenComponent<NavLink>(36);
        builder.AddAttribute(37, "class", "btn btn-outline-light btn-sm my-auto");
        // The create link uses the same route as the row edit links, with Id 0 in place of a real
        // Id.
        builder.AddAttribute(38, "href", "/Diaxeirisi/EidosSymvasisMisthodosia/0");
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddMarkupContent(40, "Δημιουργία")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "card-body");

        builder.OpenComponent<EgLoader>(44);
        builder.AddAttribute(45, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<EidosSymvasisMisthodosiaListDto>>(47);
        // The grid's built-in loader is turned off; the EgLoader above shows the inherited
        // IsLoading flag instead.
        builder.AddAttribute(48, "EnableLoaderContainer", false);
        builder.AddAttribute(49, "Pageable", true);
        builder.AddAttribute(50, "Sortable", true);
        builder.AddAttribute(51, "Resizable", true);
        builder.AddAttribute(52, "PageSize", SelectedPageSize);
        // With OnRead set, the grid does not page or sort its own data. Every page, sort or rebind
        // request goes to the inherited ReadItems handler.
        builder.AddAttribute(53, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(54, "GridColumns", (RenderFragment)BuildGridColumns);
        // Stores the rendered grid in the inherited Grid property once the component instance
        // exists.
        builder.AddComponentReferenceCapture(152, value => Grid = (TelerikGrid<EidosSymvasisMisthodosiaListDto>)value);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(154);
        builder.AddAttribute(155, "Data", AvailablePageSizes);
        builder.AddAttribute(156, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // Forwards the chosen page size to the inherited PageSizeChanged. SelectedPageSize is then
        // passed to the grid as PageSize on the next render.
        builder.AddAttribute(157, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async (EgMultiToggleButtonEventArgs ps) => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<ConfirmationDialog>(159);
        builder.AddAttribute(160, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        // Opening and closing the dialog depends only on setting or clearing IdToDelete; no other
        // code changes this flag.
        builder.AddAttribute(161, "Visible", IdToDelete.HasValue);
        // Cancel clears the pending id without reloading, because nothing on the server changed.
        builder.AddAttribute(162, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(163, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Είδος Σύμβασης;");
        builder.AddAttribute(164, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the column definitions as the grid's GridColumns fragment. This fragment is rendered
    /// by its own builder, so its sequence numbers may repeat those used in BuildRenderTree.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(55);
        builder.AddAttribute(56, "Title", "Περιγραφή");
        builder.AddAttribute(57, "Field", nameof(EidosSymvasisMisthodosiaListDto.Perigrafi));
        builder.AddAttribute(58, "Width", "200px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(60);
        builder.AddAttribute(61, "Title", "Σχέση Εργασίας");
        builder.AddAttribute(62, "Field", nameof(EidosSymvasisMisthodosiaListDto.SchesiErgasias));
        builder.AddAttribute(63, "Width", "200px");
        builder.AddAttribute(64, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            // Telerik passes each row as object; the cast recovers the DTO so its enum property
            // can be shown through GetDescription rather than as a raw value.
            var item = context as EidosSymvasisMisthodosiaListDto;
            templateBuilder.OpenElement(65, "span");
            templateBuilder.AddContent(66, item.SchesiErgasias.GetDescription());
            templateBuilder.CloseElement();
        }));
        builder.AddAttribute(67, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
        {
            var item = context as EidosSymvasisMisthodosiaListDto;
            editorBuilder.OpenComponent<TelerikComboBox<Pair<int, string>, SchesiErgasias>>(68);
            editorBuilder.AddAttribute(69, "Class", "w-100");
            editorBuilder.AddAttribute(70, "FilterOperator", StringFilterOperator.Contains);
            editorBuilder.AddAttribute(71, "AutoClear", true);
            editorBuilder.AddAttribute(72, "Data", ScheseisErgasias);
            editorBuilder.AddAttribute(73, "TextField", "Value");
            editorBuilder.AddAttribute(74, "ValueField", "Key");
            editorBuilder.AddAttribute(75, "AllowCustom", false);
            editorBuilder.AddAttribute(76, "Value", item.SchesiErgasias);
            editorBuilder.AddAttribute(77, "ValueChanged", EventCallback.Factory.Create<SchesiErgasias>(this, (SchesiErgasias value) => { item.SchesiErgasias = value; }));
            editorBuilder.AddAttribute(78, "ValueExpression", (Expression<Func<SchesiErgasias>>)(() => item.SchesiErgasias));
            editorBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(80);
        builder.AddAttribute(81, "Title", "Ημέρες Εργασίας");
        builder.AddAttribute(82, "Field", nameof(EidosSymvasisMisthodosiaListDto.ImeresErgasias));
        builder.AddAttribute(83, "Width", "200px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(85);
        builder.AddAttribute(86, "Field", nameof(EidosSymvasisMisthodosiaListDto.EapAbDekapenthimero));
        builder.AddAttribute(87, "Title", "AB");
        builder.AddAttribute(88, "Width", "200px");
        builder.AddAttribute(89, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            var item = context as EidosSymvasisMisthodosiaListDto;
            // Unlike the SchesiErgasias cell, this text is written directly, with no wrapping
            // span.
            templateBuilder.AddContent(90, item.EapAbDekapenthimero.GetDescription());
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(92);
        builder.AddAttribute(93, "Field", nameof(EidosSymvasisMisthodosiaListDto.StatheroKlimakioPerigrafi));
        builder.AddAttribute(94, "Title", "Σταθ. Κλιμάκιο");
        builder.AddAttribute(95, "Width", "200px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(97);
        builder.AddAttribute(98, "Field", nameof(EidosSymvasisMisthodosiaListDto.EapEidosSymvasisPerigrafi));
        builder.AddAttribute(99, "Title", "ΕΑΠ Είδος Σύμβασης");
        builder.AddAttribute(100, "Width", "200px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(102);
        builder.AddAttribute(103, "Field", nameof(EidosSymvasisMisthodosiaListDto.AstheneiaTroposPerikopisImeromisthiou));
        builder.AddAttribute(104, "Title", "Τρόπος Περικοπής Ασθένειας");
        builder.AddAttribute(105, "Width", "200px");
        builder.AddAttribute(106, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            var item = context as EidosSymvasisMisthodosiaListDto;
            templateBuilder.AddContent(107, item.AstheneiaTroposPerikopisImeromisthiou.GetDescription());
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(109);
        builder.AddAttribute(110, "Title", "Ανάλυση Ημερών");
        // The cell combines several properties and has no Field, so sorting is switched off for
        // it.
        builder.AddAttribute(111, "Sortable", false);
        builder.AddAttribute(112, "Width", "200px");
        builder.AddAttribute(113, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            var item = context as EidosSymvasisMisthodosiaListDto;
            templateBuilder.OpenElement(114, "div");
            templateBuilder.AddAttribute(115, "class", "d-flex flex-column");
            templateBuilder.OpenElement(116, "span");
            templateBuilder.AddMarkupContent(117, "<b>Ημερολογιακά:</b> ");
            // Casting to MarkupString makes Blazor emit the icon HTML instead of escaping it as
            // text. True shows a green check and false a red cross.
            templateBuilder.AddContent(118, item.ImeresYpologismouMisthodosiasImerologiaka ? (MarkupString)"<i class='fas fa-check text-success'></i>" : (MarkupString)"<i class='fas fa-times text-danger'></i>");
            templateBuilder.CloseElement();
            templateBuilder.OpenElement(120, "span");
            templateBuilder.AddMarkupContent(121, "<b>Ημ. Μισθοδοσίας:</b> ");
            // The numeric day counts are written with AddContent, so they are rendered as plain
            // text.
            templateBuilder.AddContent(122, item.ImeresYpologismouMisthodosias);
            templateBuilder.CloseElement();
            templateBuilder.OpenElement(124, "span");
            templateBuilder.AddMarkupContent(125, "<b>Ημ. Ασθένειας:</b> ");
            templateBuilder.AddContent(126, item.ImeresYpologismouAstheneias);
            templateBuilder.CloseElement();
            templateBuilder.OpenElement(128, "span");
            templateBuilder.AddMarkupContent(129, "<b>Ημ. Απουσίας:</b> ");
            templateBuilder.AddContent(130, item.ImeresYpologismouApousias);
            templateBuilder.CloseElement();
            templateBuilder.OpenElement(132, "span");
            templateBuilder.AddMarkupContent(133, "<b>Ημ. Απεργίας:</b> ");
            templateBuilder.AddContent(134, item.ImeresYpologismouApergias);
            templateBuilder.CloseElement();
            templateBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(136);
        builder.AddAttribute(137, "Title", "");
        builder.AddAttribute(138, "Field", nameof(EidosSymvasisMisthodosiaListDto.Id));
        builder.AddAttribute(139, "Width", "100px");
        // Locked keeps the action column in view while the other 200px columns scroll
        // horizontally.
        builder.AddAttribute(140, "Locked", true);
        builder.AddAttribute(141, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            var item = context as EidosSymvasisMisthodosiaListDto;
            templateBuilder.OpenComponent<NavLink>(142);
            templateBuilder.AddAttribute(143, "class", "my-0 btn btn-sm btn-outline-info");
            // Each row links to the edit route with its own Id, for example Id 12 goes to
            // /Diaxeirisi/EidosSymvasisMisthodosia/12.
            templateBuilder.AddAttribute(144, "href", $"/Diaxeirisi/EidosSymvasisMisthodosia/{item.Id}");
            templateBuilder.AddAttribute(145, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddMarkupContent(146, "<i class=\"fas fa-edit\"></i>")));
            templateBuilder.CloseComponent();
            templateBuilder.OpenElement(148, "button");
            templateBuilder.AddAttribute(149, "class", "my-0 btn btn-sm btn-outline-danger");
            // The click only records the row's Id. The delete itself waits until the dialog's
            // OnConfirm calls DeleteRow, and because the callback targets this component, the page
            // re-renders and the dialog appears.
            templateBuilder.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { IdToDelete = item.Id; }));
            templateBuilder.AddMarkupContent(151, "<i class=\"fas fa-trash-alt\"></i>");
            templateBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }
}
