/*
 * Blazor page that starts two bulk server-side operations through a SignalR service and shows
 * their live progress. On initialisation it joins two SignalR groups and routes both services'
 * progress events into one handler. That handler replaces EnimerosiProgressDto and re-renders.
 * Each button clears the current DTO and asks the service to start its operation. BuildRenderTree
 * turns whatever DTO is held into a progress bar, an error grid and an employee grid. DisposeAsync
 * leaves the same groups and removes the same handlers, so the two methods must stay in step.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies;


[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiAllagiKladonKaiKlimakion")]
public class MazikiAllagiKladonKaiKlimakion : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Owns the group membership and the progress events this page listens to; its methods are
    /// awaited in OnInitializedAsync, the click handlers and DisposeAsync.
    /// </summary>
    [Inject] public ProsopikoSignalrService ProsopikoSignalrService { get; set; }
    [Inject] public IToaster Toaster { get; set; }
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }


    /// <summary>
    /// Holds the latest progress message from either operation. It is null before the first message
    /// and right after a button click, and then nothing below the buttons is rendered.
    /// </summary>
    public MazikiAllagiKladonEidikotitonProgressDto? EnimerosiProgressDto {get; set;}
    /// <summary>
    /// Percentage of processed records, rounded down by integer division: 37 of 150 gives 3700 /
    /// 150 = 24.
    /// </summary>
    public int ProgressBarValue
    {
        get
        {
            // Reads the DTO without a null check. In this class it is only read from
            // BuildRenderTree, after that method has returned early on null. A total of zero or
            // less gives 0 rather than dividing by zero.
            if(EnimerosiProgressDto.SynoloEggrafon <= 0)
            {
                return 0;
            }

            return (EnimerosiProgressDto.YpologismenesEggrafes * 100) / EnimerosiProgressDto.SynoloEggrafon ;
        }
    }

    /// <summary>
    /// Registration happens once per component instance, and DisposeAsync undoes it.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await registerToSignalR();
    }

    #region Events
    private async Task OnAntlisiErgazomenonClicked()
    {
        // Clearing first hides the previous run's progress bar and grids until the new operation
        // sends its first message.
        EnimerosiProgressDto = null;
        await ProsopikoSignalrService.StartAntlisiErgazomenonGiaAllagiKladonEidikotitonAsync();

        StateHasChanged();
    }
    /// <summary>
    /// Same pattern as the first button, but starts the bulk change operation instead of the
    /// employee fetch.
    /// </summary>
    private async Task OnMazikiAntistixisiErgazomenonClicked()
    {
        EnimerosiProgressDto = null;
        await ProsopikoSignalrService.StartMazikiAllagiKladonEidikotitonAsync();

        StateHasChanged();
    }
    #endregion

    #region Signalr
    /// <summary>
    /// Both progress events are wired to this handler, so the page always shows the most recent
    /// message from whichever operation sent it. A message from one operation replaces the other's.
    /// </summary>
    private void MazikiAllagiKladonEidikotitonProgressed(object? sender, MazikiAllagiKladonEidikotitonProgressDto e)
    {
        EnimerosiProgressDto = e;
        StateHasChanged();
    }
    #endregion

    #region Signalr
    /// <summary>
    /// Joins the groups before attaching the handlers; the same two group names and two events are
    /// released in DisposeAsync.
    /// </summary>
    private async Task registerToSignalR()
    {
        await ProsopikoSignalrService.JoinGroupAsync("pub_antlisi_ergazomenon_maziki_allagi_kladon_eidikotiton");
        await ProsopikoSignalrService.JoinGroupAsync("pub_maziki_allagi_kladon_eidikotiton");

        ProsopikoSignalrService.OnMazikiAllagiKladonEidikotitonProgressed += MazikiAllagiKladonEidikotitonProgressed;
        ProsopikoSignalrService.OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed += MazikiAllagiKladonEidikotitonProgressed;
    }
    /// <summary>
    /// Mirrors registerToSignalR step for step. If the handlers were not removed, the service would
    /// keep calling StateHasChanged on a disposed page.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync("pub_antlisi_ergazomenon_maziki_allagi_kladon_eidikotiton");
        await ProsopikoSignalrService.LeaveGroupAsync("pub_maziki_allagi_kladon_eidikotiton");


        ProsopikoSignalrService.OnMazikiAllagiKladonEidikotitonProgressed -= MazikiAllagiKladonEidikotitonProgressed;
        ProsopikoSignalrService.OnAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed -= MazikiAllagiKladonEidikotitonProgressed;
    }

    #endregion

    #region Rendering
    /// <summary>
    /// Sequence numbers are fixed literals, so the diff can match each position across renders;
    /// they need not be contiguous. The header card is fully closed before the null check, so the
    /// progress bar and result cards render as siblings after it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Μαζική Αλλαγή Κλάδων και Ειδικοτήτων με βάση το Νέο Κλαδολόγιο</h4></div>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "w-100 d-flex justify-content-center align-items-center");

        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "type", "button");
        builder.AddAttribute(9, "class", "btn btn-primary");
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAntlisiErgazomenonClicked));
        builder.AddContent(11, "1. Προβολή Εργαζομένων για αλλαγή Κλάδων και Ειδικοτήτων");
        builder.CloseElement();

        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "type", "button");
        builder.AddAttribute(15, "class", "ml-2 btn btn-primary");
        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnMazikiAntistixisiErgazomenonClicked));
        builder.AddContent(17, "2. Εκτέλεση Μαζικής Αλλαγής Κλάδων και Ειδικοτήτων");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Only the title card and its two buttons render until a progress message arrives.
        if (EnimerosiProgressDto == null)
        {
            return;
        }

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "m-2");
        builder.OpenComponent<TaldevelProgressBar>(20);
        builder.AddAttribute(21, "Value", ProgressBarValue);
        builder.AddAttribute(22, "HasFinished", EnimerosiProgressDto.Finished);
        // Errors may be null, making the expression null, and "== true" turns that into false. The
        // bar shows an error state only when at least one error is marked as stopping.
        builder.AddAttribute(23, "HasError", EnimerosiProgressDto.Errors?.Any(x => x.IsStoppingError) == true);
        // The header and info templates are built on every render, so the counts shown follow the
        // latest DTO.
        builder.AddAttribute(24, "HeaderTemplate", (RenderFragment)(header => header.AddContent(25, "Αλλαγή Κλάδων και Ειδικοτήτων")));
        builder.AddAttribute(26, "InfoTemplate", (RenderFragment)(info =>
        {
            info.AddMarkupContent(27, "<span style=\"font-weight:normal\">Έχουν γίνει συσχέτιση</span> ");
            info.OpenElement(28, "span");
            info.AddAttribute(29, "style", "font-weight:bold");
            info.AddContent(30, EnimerosiProgressDto.YpologismenesEggrafes);
            info.CloseElement();
            info.AddMarkupContent(32, " <span style=\"font-weight:normal\"> από </span> ");
            info.OpenElement(33, "span");
            info.AddAttribute(34, "style", "font-weight:bold");
            info.AddContent(35, EnimerosiProgressDto.SynoloEggrafon);
            info.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // The error card appears only once the run reports Finished and has at least one error.
        // The employee card below depends only on Ergazomenoi being non-null, so it can appear
        // during a run.
        if (EnimerosiProgressDto.Finished && EnimerosiProgressDto.Errors != null && EnimerosiProgressDto.Errors.Any())
        {
            // OpenCardWithTitle takes sequences 36 to 45 and leaves two elements open; the grid
            // starts at 47 to stay clear of that range.
            OpenCardWithTitle(builder, 36, EnimerosiProgressDto.Errors.Count(), " Σφάλματα");

            builder.OpenComponent<TelerikGrid<MazikiEnergeiaErrorDto>>(47);
            builder.AddAttribute(48, "Data", EnimerosiProgressDto.Errors);
            builder.AddAttribute(49, "Pageable", true);
            builder.AddAttribute(50, "Sortable", true);
            builder.AddAttribute(51, "Resizable", true);
            builder.AddAttribute(52, "PageSize", 15);
            builder.AddAttribute(53, "FilterMode", GridFilterMode.FilterMenu);
            builder.AddAttribute(54, "GridToolBarTemplate", ExcelToolBar());
            // The file name passed here is used for the Excel download of this grid.
            builder.AddAttribute(60, "GridExport", ExcelExport("SfalmataKladologio"));
            builder.AddAttribute(64, "GridColumns", (RenderFragment)(columns =>
            {
                AddGridColumn(columns, 65, "ΑΦΜ", "Afm");
                AddGridColumn(columns, 70, "Κωδικός", "Kodikos");
                // The cell template renders name and link, while Field still tells the grid which
                // property to sort and filter this column on.
                AddGridColumn(columns, 75, "Εργαζόμενος", "ErgazomenosId", context =>
                {
                    // "as" yields null for any other row type, and the next line would then throw,
                    // so the grid's Data must hold MazikiEnergeiaErrorDto rows.
                    var error = context as MazikiEnergeiaErrorDto;
                    return ErgazomenosTemplate(error.Eponimo, error.Onoma, error.ErgazomenosId);
                });
                AddGridColumn(columns, 80, "Όνομα Πατρός", "Patronimo");
                AddGridColumn(columns, 85, "Είδος Σύμβασης", "EidosSymvasisPerigrafi");
                AddGridColumn(columns, 90, "Κλάδος", "KladosPerigrafi");
                AddGridColumn(columns, 95, "Ειδικότητα", "EidikotitaPerigrafi");
                AddGridColumn(columns, 100, "Σφάλμα", "ErrorMessage");
            }));
            builder.CloseComponent();

            // These two calls close the card-body and card divs that OpenCardWithTitle left open.
            builder.CloseElement();
            builder.CloseElement();
        }

        if (EnimerosiProgressDto.Ergazomenoi != null)
        {
            // The same helper takes sequences 107 to 116 here, and the grid starts at 118.
            OpenCardWithTitle(builder, 107, EnimerosiProgressDto.Ergazomenoi.Count(), " Εργαζόμενοι αντλήθηκαν");

            builder.OpenComponent<TelerikGrid<ErgazomenosKladologioDto>>(118);
            builder.AddAttribute(119, "Data", EnimerosiProgressDto.Ergazomenoi);
            builder.AddAttribute(120, "Pageable", true);
            builder.AddAttribute(121, "Sortable", true);
            builder.AddAttribute(122, "Resizable", true);
            builder.AddAttribute(123, "PageSize", 25);
            builder.AddAttribute(124, "FilterMode", GridFilterMode.FilterMenu);
            builder.AddAttribute(125, "GridToolBarTemplate", ExcelToolBar());
            builder.AddAttribute(131, "GridExport", ExcelExport("ErgazomenoiKladologio"));
            builder.AddAttribute(135, "GridColumns", (RenderFragment)(columns =>
            {
                AddGridColumn(columns, 136, "ΑΦΜ", "Afm");
                AddGridColumn(columns, 140, "Κωδικός", "Kodikos");
                AddGridColumn(columns, 145, "Εργαζόμενος", "ErgazomenosId", context =>
                {
                    var ergazomenos = context as ErgazomenosKladologioDto;
                    return ErgazomenosTemplate(ergazomenos.Eponimo, ergazomenos.Onoma, ergazomenos.ErgazomenosId);
                });
                AddGridColumn(columns, 150, "Όνομα Πατρός", "Patronimo");
                AddGridColumn(columns, 155, "Είδος Σύμβασης", "EidosSymvasisPerigrafi");
                // The Field names here are given only as sort and filter keys; each cell's text
                // comes from the template, which combines a klados and an eidikotita description.
                AddGridColumn(columns, 160, "Κλάδος / Ειδικότητα", "PaliosKladosEidikotitaPerigrafi", context =>
                {
                    var ergazomenos = context as ErgazomenosKladologioDto;
                    return KladosEidikotitaTemplate(ergazomenos.PaliosKladosPerigrafi, ergazomenos.PaliaEidikotitaPerigrafi);
                });
                AddGridColumn(columns, 165, "Νέος Κλάδος / Ειδικότητα", "NeosKladosEidikotitaPerigrafi", context =>
                {
                    var ergazomenos = context as ErgazomenosKladologioDto;
                    return KladosEidikotitaTemplate(ergazomenos.NeosKladosPerigrafi, ergazomenos.NeaEidikotitaPerigrafi);
                });
                AddGridColumn(columns, 170, "Κλάδος / Ειδικότητα Καθηκόντων", "PaliosKladosEidikotitaKathikontonPerigrafi", context =>
                {
                    var ergazomenos = context as ErgazomenosKladologioDto;
                    return KladosEidikotitaTemplate(ergazomenos.PaliosKladosKathikontonPerigrafi, ergazomenos.PaliaEidikotitaKathikontonPerigrafi);
                });
                AddGridColumn(columns, 175, "Νέος Κλάδος / Ειδικότητα Καθηκόντων", "NeosKladosEidikotitaKathikontonPerigrafi", context =>
                {
                    var ergazomenos = context as ErgazomenosKladologioDto;
                    return KladosEidikotitaTemplate(ergazomenos.NeosKladosKathikontonPerigrafi, ergazomenos.NeaEidikotitaKathikontonPerigrafi);
                });
            }));
            builder.CloseComponent();

            // Closes the card-body and card opened by OpenCardWithTitle for this grid.
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Uses sequences from sequence through sequence+9. It renders the count followed by the title
    /// in the header, then opens the body. It returns with the card div and the body div still
    /// open, so each caller must emit two CloseElement calls after adding its content.
    /// </summary>
    private static void OpenCardWithTitle(RenderTreeBuilder builder, int sequence, int count, string title)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "card");
        builder.OpenElement(sequence + 2, "div");
        builder.AddAttribute(sequence + 3, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.OpenElement(sequence + 4, "h4");
        builder.AddAttribute(sequence + 5, "class", "card-title py-1 my-auto mr-auto");
        builder.AddContent(sequence + 6, count);
        builder.AddContent(sequence + 7, title);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(sequence + 8, "div");
        builder.AddAttribute(sequence + 9, "class", "card-body");
    }

    /// <summary>
    /// A toolbar with one grid command button. Its "ExcelExport" command triggers the export that
    /// ExcelExport configures on the same grid.
    /// </summary>
    private static RenderFragment ExcelToolBar() => toolbar =>
    {
        toolbar.OpenComponent<GridCommandButton>(0);
        toolbar.AddAttribute(1, "Command", "ExcelExport");
        toolbar.AddAttribute(2, "Icon", FontIcon.FileExcel);
        toolbar.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(4, "Excel")));
        toolbar.CloseComponent();
    };

    /// <summary>
    /// AllPages makes the export include every row of the data, not only the page currently shown.
    /// </summary>
    private static RenderFragment ExcelExport(string fileName) => export =>
    {
        export.OpenComponent<GridExcelExport>(0);
        export.AddAttribute(1, "FileName", fileName);
        export.AddAttribute(2, "AllPages", true);
        export.CloseComponent();
    };

    /// <summary>
    /// Uses up to sequence+3, which is why callers step their column sequences by 5. A null
    /// template leaves the grid to render the Field value as plain text.
    /// </summary>
    private static void AddGridColumn(RenderTreeBuilder builder, int sequence, string title, string field, RenderFragment<object>? template = null)
    {
        builder.OpenComponent<GridColumn>(sequence);
        builder.AddAttribute(sequence + 1, "Title", title);
        builder.AddAttribute(sequence + 2, "Field", field);
        if (template != null)
        {
            builder.AddAttribute(sequence + 3, "Template", template);
        }
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows surname and first name, then a button-styled link that opens /Ergazomenos/{id} in a
    /// new browser tab. The id is formatted through string interpolation.
    /// </summary>
    private static RenderFragment ErgazomenosTemplate(string eponimo, string onoma, object ergazomenosId) => cell =>
    {
        cell.OpenElement(0, "span");
        cell.AddContent(1, eponimo);
        cell.AddContent(2, " ");
        cell.AddContent(3, onoma);
        cell.CloseElement();
        cell.AddMarkupContent(4, " ");
        cell.OpenElement(5, "a");
        cell.AddAttribute(6, "class", "m-0 ml-1 btn btn-sm btn-primary");
        cell.AddAttribute(7, "target", "_blank");
        cell.AddAttribute(8, "href", $"/Ergazomenos/{ergazomenosId}");
        cell.AddMarkupContent(9, "<i class=\"fas fa-external-link-alt text-white\"></i>");
        cell.CloseElement();
    };

    /// <summary>
    /// Prefixes each value with "K: " or "E: " and skips a part when it is null or empty. The line
    /// break is always emitted, so the eidikotita line stays second even when klados is missing.
    /// </summary>
    private static RenderFragment KladosEidikotitaTemplate(string klados, string eidikotita) => cell =>
    {
        if (!string.IsNullOrEmpty(klados))
        {
            cell.AddContent(0, "K: " + klados);
        }
        cell.AddMarkupContent(1, "<br>");
        if (!string.IsNullOrEmpty(eidikotita))
        {
            cell.AddContent(2, "E: " + eidikotita);
        }
    };
    #endregion
}
