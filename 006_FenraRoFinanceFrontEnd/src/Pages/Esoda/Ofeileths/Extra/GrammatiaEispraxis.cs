/*
 * Shows one debtor's per-status counts and amounts for a chosen fiscal year, in a grid with a year
 * dropdown in its toolbar. OnInitializedAsync loads the year list and all of the debtor's stats
 * rows once, then calls OnSelectedEtosXrisisChanged to add totals to the year labels and filter
 * the rows. Later dropdown changes only refilter the rows already held in memory, with no further
 * server call. Each status cell links, in a new tab, to a search page whose query string
 * GetQueryString builds from the debtor, the selected year and the row's status.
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
public class GrammatiaEispraxis : ComponentBase
{
    /// <summary>
    /// Debtor id supplied as a component parameter; it is used for the stats request and as the
    /// OfeiletisId value in every detail link.
    /// </summary>
    [Parameter] public long OfeilethsId { get; set; }

    [Inject] public CrudHttpClient HttpClient { get; set; }
    [Inject] private OfeiletesHttpService OfeiletesHttpSrv { get; set; }
    [Inject] public EtosXrisisDataService EtosXrisisDataSrv { get; set; }
    [Inject] public EtosXrisisHttpService EtosXrisisHttpSrv { get; set; }

    /// <summary>
    /// All of the debtor's stats rows across every year, fetched once; SelectedStats is only ever
    /// set to a filtered subset of its Entries.
    /// </summary>
    private ListResponse<GrammatiaOfeiletiStatsDto> GrammatiaStats { get; set; }
    public List<FinanceEtosDto> EtiXrisis { get; set; }
    /// <summary>
    /// Id of the year shown in the dropdown and used to filter rows; it starts at the client's
    /// FiscalYearId.
    /// </summary>
    private int SelectedEtosXrisisId { get; set; }
    private List<GrammatiaOfeiletiStatsDto> SelectedStats { get; set; }
    private bool IsLoading { get; set; }
    private short? SelectedKatastasiId { get; set; }
    /// <summary>
    /// Guards the one-time label rewrite, so reselecting a year does not append a second count to
    /// each label.
    /// </summary>
    private bool EtiXrisisCounted { get; set; }
    protected override async Task OnInitializedAsync()
    {
        // Set before the loads so the dropdown opens on the client's current fiscal year.
        this.SelectedEtosXrisisId = Convert.ToInt32(HttpClient.FiscalYearId);

        this.IsLoading = true;
        // Renders once before the awaits so the loader overlay is visible while data is fetched.
        StateHasChanged();

        var allEtiXrisis = await EtosXrisisHttpSrv.GetAll();
        this.EtiXrisis = allEtiXrisis.Model.ToList();
        // Adds an extra choice with Id 1000; selecting it filters rows by XrisiID == 1000 like any
        // other year.
        this.EtiXrisis.Add(new FinanceEtosDto { Id = 1000, Etos = "Όλα τα έτη" });

        this.GrammatiaStats = await OfeiletesHttpSrv.GetGrammatiaOfeiletiStats(OfeilethsId);

        // Must follow both loads, because it reads EtiXrisis and GrammatiaStats.Entries.
        this.OnSelectedEtosXrisisChanged();

        this.IsLoading = false;
        StateHasChanged();
    }
    /// <summary>
    /// Appends each year's total CountG to its label, then selects the rows of the chosen year.
    /// Labels are rewritten in place on the first call only; later calls just reselect rows.
    /// </summary>
    private void OnSelectedEtosXrisisChanged()
    {
        if (EtiXrisis.Any() && !this.EtiXrisisCounted)
        {
            foreach (var etos in EtiXrisis)
            {
                // Counts from all statuses of the year are added together; rows whose XrisiID
                // matches no dropdown Id add to no label.
                var stats = GrammatiaStats.Entries.FindAll(x => x.XrisiID == etos.Id);

                var count = 0;

                if (stats.Any())
                {
                    foreach (var stat in stats)
                    {
                        count += stat.CountG;
                    }
                }

                // Example: two rows for this year with CountG 3 and 5 give count 8, so a label "E"
                // becomes "E (8)"; a year with no rows gets "(0)".
                etos.Etos = $"{etos.Etos} ({count})";
            }

            this.EtiXrisisCounted = true;
        }

        // Runs on every call, so the grid follows the current SelectedEtosXrisisId; a year with no
        // matching rows gives an empty list and the NoDataTemplate.
        this.SelectedStats = GrammatiaStats.Entries.FindAll(x => x.XrisiID == this.SelectedEtosXrisisId);
    }
    /// <summary>
    /// Example: debtor 42, year 7 and status Pistotiko give
    /// "?OfeiletisId=42&amp;EtosId=7&amp;EinaiEgkyro=true&amp;Akyrotiko=false"; a null or unlisted
    /// KatastasiID adds no status parameters.
    /// </summary>
    private string GetQueryString(GrammatiaOfeiletiStatsDto dto)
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
                case (short)OfeiletisKatastasiEnum.Pistotiko:
                    qs += "&EinaiEgkyro=true&Akyrotiko=false";
                    break;
                case (short)OfeiletisKatastasiEnum.Ofilomeno:
                    qs += "&EinaiEgkyro=false&Akyrotiko=false";
                    break;
                case (short)OfeiletisKatastasiEnum.Akyrotiko:
                    // Only Akyrotiko is sent for this status, with no EinaiEgkyro parameter.
                    qs += "&Akyrotiko=true";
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

        builder.OpenComponent<TelerikGrid<GrammatiaOfeiletiStatsDto>>(11);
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
                // The grid's Data is SelectedStats, so each item passed here is a
                // GrammatiaOfeiletiStatsDto.
                var stat = item as GrammatiaOfeiletiStatsDto;
                cellBuilder.OpenElement(35, "a");
                cellBuilder.AddAttribute(36, "class", "btn btn-icon btn-primary text-white btn-sm mb-0 mr-1");
                cellBuilder.AddAttribute(37, "type", "button");
                cellBuilder.AddAttribute(38, "title", "Αναλυτικά");
                cellBuilder.AddAttribute(39, "style", "font-size: 0.6rem;");
                cellBuilder.AddAttribute(40, "href", "/esoda/grammatia/search" + GetQueryString(stat));
                cellBuilder.AddAttribute(41, "target", "_blank");
                // Rows with a zero count render the link with a disabled attribute.
                cellBuilder.AddAttribute(42, "disabled", stat.CountG == 0);
                cellBuilder.AddMarkupContent(43, "<i class=\"fa-solid fa-list\"></i>");
                cellBuilder.CloseElement();
                cellBuilder.AddMarkupContent(44, "\r\n                ");
                cellBuilder.AddContent(45, stat.KatastasiPerigrafi);
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<GridColumn>(47);
            columnsBuilder.AddAttribute(48, "Title", "Πλήθος");
            columnsBuilder.AddAttribute(49, "Field", "CountG");
            columnsBuilder.AddAttribute(50, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columnsBuilder.AddAttribute(51, "Width", "80px");
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<GridColumn>(53);
            columnsBuilder.AddAttribute(54, "Title", "Ποσό");
            columnsBuilder.AddAttribute(55, "Field", "Poso");
            columnsBuilder.AddAttribute(56, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columnsBuilder.AddAttribute(57, "Width", "80px");
            // {0:C2} formats Poso as currency with two decimals in the current culture.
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
