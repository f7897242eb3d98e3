/*
 * Shows one debtor's per-status counts and amounts for a chosen fiscal year, in a grid with a year
 * dropdown in its toolbar. OnInitializedAsync loads the year list and three stats lists for the
 * debtor, then calls OnSelectedEtosXrisisChanged to put totals in the year labels and filter the
 * summary rows for the selected year. Dropdown changes refilter the rows already in memory, with
 * no new request. Each status cell links, in a new tab, to a search page whose query string
 * GetQueryString builds from the debtor, the year and the row's status.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;

using System.Linq.Expressions;
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

[Layout(typeof(MainLayout))]
public class OikothenOfeileti : ComponentBase
{
    /// <summary>
    /// Debtor id supplied as a component parameter; it is used for all three stats requests and as
    /// the OfeiletisId value in every link.
    /// </summary>
    [Parameter] public long OfeilethsId { get; set; }

    [Inject] public CrudHttpClient HttpClient { get; set; }
    [Inject] private OfeiletesHttpService OfeiletesHttpSrv { get; set; }
    [Inject] public EtosXrisisDataService EtosXrisisDataSrv { get; set; }
    [Inject] public EtosXrisisHttpService EtosXrisisHttpSrv { get; set; }

    /// <summary>
    /// Summary rows per year and status; these are what the grid shows after filtering into
    /// SelectedStats.
    /// </summary>
    private ListResponse<OikothenStatsDto> OikothenStats { get; set; }
    /// <summary>
    /// Detail rows that are fetched with the summary and held in memory next to it.
    /// </summary>
    private ListResponse<OikothenDetailStatsDto> OikothenDetailStats { get; set; }
    /// <summary>
    /// A third detail list for the debtor, also fetched once at start.
    /// </summary>
    private ListResponse<EgkyraOikothenDetailStatsDto> EgkyraOikothenDetailStats { get; set; }
    public List<FinanceEtosDto> EtiXrisis { get; set; }
    /// <summary>
    /// Id of the year shown in the dropdown and used to filter rows; it starts at the client's
    /// FiscalYearId.
    /// </summary>
    private int SelectedEtosXrisisId { get; set; }
    private List<OikothenStatsDto> SelectedStats { get; set; }
    private List<OikothenDetailStatsDto> SelectedDetailStats { get; set; }
    private List<EgkyraOikothenDetailStatsDto> SelectedEgkyraDetailStats { get; set; }
    private bool IsLoading { get; set; }
    private bool IsAnalytikiListaOikothenModalOpen { get; set; }
    private bool IsOikothenModalOpen { get; set; }

    private int? SelectedOikothenId { get; set; }
    private short? SelectedKatastasiId { get; set; }
    protected override async Task OnInitializedAsync()
    {
        // Set before the loads so the dropdown opens on the client's current fiscal year.
        this.SelectedEtosXrisisId = Convert.ToInt32(HttpClient.FiscalYearId);

        this.IsLoading = true;
        // Renders once before the awaits so the loader overlay shows while the requests run.
        StateHasChanged();

        var allEtiXrisis = await EtosXrisisHttpSrv.GetAll();
        this.EtiXrisis = allEtiXrisis.Model.ToList();
        // Adds an extra choice with Id 1000; selecting it filters rows by XrisiID == 1000 like any
        // other year.
        this.EtiXrisis.Add(new FinanceEtosDto { Id = 1000, Etos = "Όλα τα έτη" });

        // The three requests run one after another, and all must finish before
        // OnSelectedEtosXrisisChanged reads OikothenStats.Entries.
        this.OikothenStats = await OfeiletesHttpSrv.GetOikothenStats(OfeilethsId);
        this.OikothenDetailStats = await OfeiletesHttpSrv.GetOikothenDetailStats(OfeilethsId);
        this.EgkyraOikothenDetailStats = await OfeiletesHttpSrv.GetEgkyraOikothenDetailStats(OfeilethsId);

        this.OnSelectedEtosXrisisChanged();

        this.IsLoading = false;
        StateHasChanged();
    }
    private void OnAnalytika(short? katastasiId)
    {
        this.SelectedKatastasiId = katastasiId.Value;
        this.IsLoading = true;
        StateHasChanged();

        if (this.SelectedKatastasiId == (short)OikothenKatastasiEnum.EgkyroOikothen)
        {
            SelectedEgkyraDetailStats = EgkyraOikothenDetailStats.Entries.FindAll(x => x.XrisiID == SelectedEtosXrisisId);
        }
        else
        {
            this.SelectedDetailStats = OikothenDetailStats.Entries.FindAll(x => x.XrisiID == SelectedEtosXrisisId && x.KatastasiID == katastasiId.Value);
        }

        this.IsLoading = false;
        this.IsAnalytikiListaOikothenModalOpen = true;
        StateHasChanged();
    }
    /// <summary>
    /// Sums CountOikothen over each year's rows into that year's label, then filters SelectedStats
    /// for the selected year.
    /// </summary>
    private void OnSelectedEtosXrisisChanged()
    {
        if (EtiXrisis.Any())
        {
            foreach (var etos in EtiXrisis)
            {
                // Rows of every status for the year are summed together; rows whose XrisiID
                // matches no dropdown Id add to no label.
                var stats = this.OikothenStats.Entries.FindAll(x => x.XrisiID == etos.Id);
                var count = 0;

                if (stats.Any())
                {
                    foreach (var stat in stats)
                    {
                        count += stat.CountOikothen;
                    }
                }

                // Example: rows with CountOikothen 2 and 4 give count 6, so a label "E" becomes "E
                // (6)"; a year with no rows gets "(0)".
                etos.Etos = $"{etos.Etos} ({count})";
            }
        }

        // A year with no matching rows gives an empty list, and the grid shows its NoDataTemplate.
        this.SelectedStats = this.OikothenStats.Entries.FindAll(x => x.XrisiID == this.SelectedEtosXrisisId);
    }
    private void OnCloseAnalytikiListaOikothen()
    {
        this.IsAnalytikiListaOikothenModalOpen = false;
        this.SelectedKatastasiId = null;
        this.SelectedEgkyraDetailStats = null;
        this.SelectedDetailStats = null;
        StateHasChanged();
    }
    private async void OnShowOikothen(int oikothenId)
    {
        this.SelectedOikothenId = oikothenId;
    }
    /// <summary>
    /// Example: debtor 42, year 7 and status MeAgnosto give
    /// "?OfeiletisId=42&amp;EtosId=7&amp;EinaiEgkyro=false&amp;IsAkyrotiko=false"; a null or
    /// unlisted KatastasiID adds no status parameters.
    /// </summary>
    private string GetQueryString(OikothenStatsDto dto)
    {
        var qs = $"?OfeiletisId={this.OfeilethsId}";
        // EtosId=all is sent only for a non-positive id; the Id 1000 entry is positive and is sent
        // as EtosId=1000.
        if (this.SelectedEtosXrisisId > 0)
        {
            qs += $"&EtosId={this.SelectedEtosXrisisId}";
        }
        else
        {
            qs += "&EtosId=all";
        }

        if (dto.KatastasiID is not null)
        {
            switch (dto.KatastasiID)
            {
                case (short)OikothenKatastasiEnum.EgkyroOikothen:
                    // This page names the cancellation parameter IsAkyrotiko, and this name must
                    // match what the oikothen search page reads.
                    qs += "&EinaiEgkyro=true&IsAkyrotiko=false";
                    break;
                case (short)OikothenKatastasiEnum.MeAgnosto:
                    qs += "&EinaiEgkyro=false&IsAkyrotiko=false";
                    break;
                case (short)OikothenKatastasiEnum.AkyrotikoOikothen:
                    // Only IsAkyrotiko is sent for this status, with no EinaiEgkyro parameter.
                    qs += "&IsAkyrotiko=true";
                    break;
                default:
                    break;
            }
        }

        return qs;
    }

    /// <summary>
    /// Each builder call carries a fixed sequence number that the renderer uses to diff frames;
    /// keep these numbers unique and unchanged per call site when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikLoaderContainer>(0);
        // The overlay follows IsLoading, which OnInitializedAsync sets around its loads.
        builder.AddAttribute(1, "Visible", IsLoading);
        builder.AddAttribute(2, "Text", (string)null);
        builder.AddAttribute(3, "Class", "initial-data-loader");
        builder.AddAttribute(4, "OverlayThemeColor", "dark");
        builder.AddAttribute(5, "Template", (RenderFragment)(loaderBuilder =>
        {
            loaderBuilder.OpenComponent<TelerikLoader>(6);
            loaderBuilder.AddAttribute(7, "Type", LoaderType.Pulsing);
            loaderBuilder.AddAttribute(8, "ThemeColor", "Primary");
            loaderBuilder.AddAttribute(9, "Size", "lg");
            loaderBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<OikothenStatsDto>>(11);
        builder.AddAttribute(12, "Data", SelectedStats);
        builder.AddAttribute(13, "Pageable", false);
        builder.AddAttribute(14, "Sortable", false);
        builder.AddAttribute(15, "Groupable", false);
        builder.AddAttribute(16, "GridToolBarTemplate", (RenderFragment)(toolbarBuilder =>
        {
            toolbarBuilder.OpenElement(17, "div");
            toolbarBuilder.AddAttribute(18, "class", "d-flex align-items-center w-100 justify-content-start gap-1");
            toolbarBuilder.AddMarkupContent(19, "<strong>Έτος:</strong>\r\n            ");
            toolbarBuilder.OpenComponent<TelerikDropDownList<FinanceEtosDto, int>>(20);
            toolbarBuilder.AddAttribute(21, "Data", EtiXrisis);
            toolbarBuilder.AddAttribute(22, "TextField", "Etos");
            toolbarBuilder.AddAttribute(23, "ValueField", "Id");
            toolbarBuilder.AddAttribute(24, "Class", " ml-2 w-100");
            // OnChange refilters using SelectedEtosXrisisId, which the ValueChanged callback below
            // keeps in step with the selection.
            toolbarBuilder.AddAttribute(25, "OnChange", EventCallback.Factory.Create<object>(this, OnSelectedEtosXrisisChanged));
            toolbarBuilder.AddAttribute(26, "Value", SelectedEtosXrisisId);
            toolbarBuilder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SelectedEtosXrisisId = value));
            toolbarBuilder.AddAttribute(28, "ValueExpression", (Expression<Func<int>>)(() => SelectedEtosXrisisId));
            toolbarBuilder.CloseComponent();
            toolbarBuilder.CloseElement();
        }));
        builder.AddAttribute(29, "GridColumns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<GridColumn>(30);
            columnsBuilder.AddAttribute(31, "Title", "Κατάσταση");
            columnsBuilder.AddAttribute(32, "Field", "KatastasiPerigrafi");
            columnsBuilder.AddAttribute(33, "Width", "120px");
            columnsBuilder.AddAttribute(34, "Template", (RenderFragment<object>)(item => cellBuilder =>
            {
                // The grid's Data is SelectedStats, so each item passed here is an
                // OikothenStatsDto.
                var stat = item as OikothenStatsDto;
                cellBuilder.OpenElement(35, "a");
                cellBuilder.AddAttribute(36, "class", "btn btn-icon btn-primary text-white btn-sm mb-0 mr-1");
                cellBuilder.AddAttribute(37, "type", "button");
                cellBuilder.AddAttribute(38, "title", "Αναλυτικά");
                cellBuilder.AddAttribute(39, "style", "font-size: 0.6rem;");
                cellBuilder.AddAttribute(40, "href", "/esoda/oikothen/search" + GetQueryString(stat));
                cellBuilder.AddAttribute(41, "target", "_blank");
                // Rows with a zero CountOikothen render the link with a disabled attribute.
                cellBuilder.AddAttribute(42, "disabled", stat.CountOikothen == 0);
                cellBuilder.AddMarkupContent(43, "<i class=\"fa-solid fa-list\"></i>");
                cellBuilder.CloseElement();
                cellBuilder.AddMarkupContent(44, "\r\n                ");
                cellBuilder.AddContent(45, stat.KatastasiPerigrafi);
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<GridColumn>(47);
            columnsBuilder.AddAttribute(48, "Title", "Πλήθος");
            columnsBuilder.AddAttribute(49, "Field", "CountOikothen");
            columnsBuilder.AddAttribute(50, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columnsBuilder.AddAttribute(51, "Width", "80px");
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<GridColumn>(53);
            columnsBuilder.AddAttribute(54, "Title", "Ποσό");
            columnsBuilder.AddAttribute(55, "Field", "PosoOikothen");
            columnsBuilder.AddAttribute(56, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columnsBuilder.AddAttribute(57, "Width", "80px");
            // {0:C2} formats PosoOikothen as currency with two decimals in the current culture.
            columnsBuilder.AddAttribute(58, "DisplayFormat", "{0:C2}");
            columnsBuilder.CloseComponent();
        }));
        builder.AddAttribute(59, "NoDataTemplate", (RenderFragment)(noDataBuilder =>
        {
            noDataBuilder.AddMarkupContent(60, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
        }));
        builder.CloseComponent();
    }
}
