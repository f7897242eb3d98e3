/*
 * Shows a grid of totals for each XrisiID entry of the Ofeileths parameter, fetched once at
 * initialization, with a loader overlay while the fetch runs. Each row's button stores the chosen
 * XrisiID and a title, then opens a modal window that hosts ListaKatalogonOfeileth for that
 * Ofeileths Id and entry. The window's Close action clears both again. IsAnalytikiListaModalOpen,
 * SelectedEtosXrisisId and ListaOfeiletonTitle are set by the callbacks and read while rendering,
 * so OnAnalytika has to run before the window can appear.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;

[Layout(typeof(MainLayout))]
public class XrimatikoiKatalogoiOfeileth : ComponentBase
{
    #region Parameters
    /// <summary>
    /// OnInitializedAsync reads its Id and OnAnalytika reads its Eponymia, so it must be set before
    /// the component initializes.
    /// </summary>
    [Parameter]
    public OfeilethsDto? Ofeileths { get; set; }
    #endregion

    #region Inject Services
    [Inject] private OfeiletesHttpService OfeiletesHttpSrv { get; set; }

    #endregion

    #region Properties

    private bool IsLoading { get; set; } = false;

    /// <summary>
    /// This is rebuilt on every access by sorting the entries by XrisiID in descending order, so
    /// ids 1, 3, 2 come out as 3, 2, 1. It is null until the stats arrive or while Entries is null,
    /// and that keeps the grid from rendering.
    /// </summary>
    public List<XrimatikoiKatalogoiStatsDto>? Model => XrimatikoiKatalalogoiStats?.Entries?.OrderByDescending(x => x.XrisiID).ToList();

    /// <summary>
    /// Holds the unsorted response; OnAnalytika looks up entries here rather than in the sorted
    /// copy.
    /// </summary>
    public ListResponse<XrimatikoiKatalogoiStatsDto> XrimatikoiKatalalogoiStats { get; set; }

    private bool IsAnalytikiListaModalOpen { get; set; } = false;
    /// <summary>
    /// Null means no entry is chosen. The window is visible only when this has a value and the open
    /// flag is set.
    /// </summary>
    private int? SelectedEtosXrisisId { get; set; } = null;
    /// <summary>
    /// Built by OnAnalytika and shown as the modal window's heading.
    /// </summary>
    public string ListaOfeiletonTitle { get; set; }
    #endregion

    #region Lifecycle Methods

    protected override async Task OnInitializedAsync()
    {
        // Blazor renders once as soon as the awaited fetch yields, so setting this first makes the
        // loader overlay visible during the request.
        IsLoading = true;

        XrimatikoiKatalalogoiStats = await OfeiletesHttpSrv.GetXrimatikoiKatalalogoiStats(Ofeileths.Id);
        // Cleared after the response arrives. The render that follows initialization hides the
        // loader and, now that Model has a value, adds the grid.
        IsLoading = false;
    }

    #endregion

    #region CallBacks

    private void OnAnalytika(int etosId)
    {
        // The id comes from a grid row built from these same entries, so First finds a match. That
        // entry's Etos feeds the title.
        var etos = XrimatikoiKatalalogoiStats.Entries.First(x => x.XrisiID == etosId).Etos;

        ListaOfeiletonTitle = "Έτος:" + etos + " - Οφειλέτης:" + Ofeileths.Eponymia + " - Λίστα χρηματικών καταλόγων";
        SelectedEtosXrisisId = etosId;
        // The EventCallback created with this re-renders the component after the handler returns,
        // and the new state then makes the window visible.
        IsAnalytikiListaModalOpen = true;
    }

    private void OnCloseAnalytikiLista()
    {
        // Resets both values, so the next opening starts with no selection.
        SelectedEtosXrisisId = null;
        IsAnalytikiListaModalOpen = false;
    }
    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants so Blazor's diff can match each frame across
        // renders. This overlay follows IsLoading.
        builder.OpenComponent<TelerikLoaderContainer>(0);
        builder.AddComponentParameter(1, "Visible", IsLoading);
        builder.AddComponentParameter(2, "Text", null);
        builder.AddComponentParameter(3, "Class", "initial-data-loader");
        builder.AddComponentParameter(4, "OverlayThemeColor", "dark");
        builder.AddAttribute(5, "Template", (RenderFragment)(loader =>
        {
            loader.OpenComponent<TelerikLoader>(6);
            loader.AddComponentParameter(7, "Type", LoaderType.Pulsing);
            loader.AddComponentParameter(8, "ThemeColor", "Primary");
            loader.AddComponentParameter(9, "Size", "lg");
            loader.CloseComponent();
        }));
        builder.CloseComponent();

        // The grid is emitted only once Model is non-null.
        if (Model != null)
        {
            builder.OpenComponent<TelerikGrid<XrimatikoiKatalogoiStatsDto>>(10);
            builder.AddComponentParameter(11, "Data", Model);
            builder.AddComponentParameter(12, "Pageable", false);
            builder.AddComponentParameter(13, "Sortable", false);
            builder.AddComponentParameter(14, "SortMode", SortMode.Single);
            builder.AddComponentParameter(15, "Resizable", true);
            builder.AddComponentParameter(16, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(17);
                columns.AddComponentParameter(18, "Title", "Έτος");
                // The first column is custom: a button that opens the detail window for this row,
                // followed by the row's Etos text.
                columns.AddAttribute(19, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as XrimatikoiKatalogoiStatsDto;
                    cell.OpenElement(20, "button");
                    cell.AddAttribute(21, "class", "btn btn-icon btn-primary text-white btn-sm mb-0 mr-1");
                    cell.AddAttribute(22, "type", "button");
                    cell.AddAttribute(23, "title", "Αναλυτικά");
                    cell.AddAttribute(24, "style", "font-size: 0.6rem;");
                    // The lambda captures this row's item, so each button passes its own XrisiID.
                    cell.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnAnalytika(item.XrisiID)));
                    cell.AddMarkupContent(26, "<i class=\"fa-solid fa-list\"></i>");
                    cell.CloseElement();
                    cell.AddMarkupContent(27, "\r\n                    ");
                    cell.AddContent(28, item.Etos);
                }));
                columns.CloseComponent();

                // Field values are XrimatikoiKatalogoiStatsDto property names written as strings,
                // so they must match the DTO's actual property names.
                columns.OpenComponent<GridColumn>(30);
                columns.AddComponentParameter(31, "Title", "Βεβαιωμένο");
                columns.AddComponentParameter(32, "Field", "Bebaiomeno");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(34);
                columns.AddComponentParameter(35, "Title", "Μη Βεβαιωμένο");
                columns.AddComponentParameter(36, "Field", "MiBebaiomeno");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(38);
                columns.AddComponentParameter(39, "Title", "Διεγραμένο");
                columns.AddComponentParameter(40, "Field", "Diegrameno");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(42);
                columns.AddComponentParameter(43, "Title", "Εισπραγμένο");
                columns.AddComponentParameter(44, "Field", "Eisprakmeno");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(46);
                columns.AddComponentParameter(47, "Title", "Υπόλοιπο");
                columns.AddComponentParameter(48, "Field", "Ypoloipo");
                columns.CloseComponent();
            }));
            // Shown when Model is an empty list.
            builder.AddComponentParameter(49, "NoDataTemplate", (RenderFragment)(noData =>
            {
                noData.AddMarkupContent(50, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<TelerikWindow>(51);
        builder.AddComponentParameter(52, "Modal", true);
        // Both the open flag and a chosen id are required, and OnCloseAnalytikiLista clears both.
        builder.AddComponentParameter(53, "Visible", IsAnalytikiListaModalOpen && SelectedEtosXrisisId.HasValue);
        builder.AddComponentParameter(54, "Width", "80vw");
        builder.AddComponentParameter(55, "Draggable", false);
        builder.AddAttribute(56, "WindowTitle", (RenderFragment)(title =>
        {
            title.OpenElement(57, "strong");
            title.AddContent(58, ListaOfeiletonTitle);
            title.CloseElement();
        }));
        builder.AddAttribute(59, "WindowContent", (RenderFragment)(content =>
        {
            // The child receives the Ofeileths Id and the XrisiID chosen in OnAnalytika.
            content.OpenComponent<ListaKatalogonOfeileth>(60);
            content.AddComponentParameter(61, "OfeilethsId", Ofeileths.Id);
            content.AddComponentParameter(62, "EtosId", SelectedEtosXrisisId.Value);
            content.CloseComponent();
        }));
        builder.AddAttribute(63, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(64);
            actions.AddComponentParameter(65, "Name", "Close");
            // Clicking Close runs OnCloseAnalytikiLista, and the re-render that follows hides the
            // window.
            actions.AddComponentParameter(66, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCloseAnalytikiLista()));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion
}
