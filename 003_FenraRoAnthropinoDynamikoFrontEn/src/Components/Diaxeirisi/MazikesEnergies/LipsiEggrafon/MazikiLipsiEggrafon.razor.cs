/*
 * A Blazor page for bulk retrieval of employee documents: the user picks employees in a modal
 * list, sets document filters, starts a server-side search over SignalR, watches its progress, and
 * then requests a download of what was found. Employees picked in the modal reach
 * OnSelectedErgazomenoiChanged, which adds them to both SelectedErgazomenoi (the grid's data) and
 * RequestDto.ErgazomenoiIds (what is sent to the server). These two lists must stay in step, so
 * every add and remove touches both. The filter tab writes straight into RequestDto, and that same
 * object is sent both to start the search and to start the download. Progress arrives through two
 * service events that are subscribed, with their groups joined, in OnInitializedAsync and undone
 * in DisposeAsync.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.Dms.Core.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies.LipsiEggrafon;

/// <summary>
/// The Route attribute makes this component a page at that address, and LayoutChooser is set as its
/// layout; the markup is built by hand in BuildRenderTree.
/// </summary>
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiLipsiEggrafon")]
public class MazikiLipsiEggrafon : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Holds the chosen employee ids and every filter value. The same instance is passed to the
    /// search and to the download, so filters changed after a search also change the download
    /// request.
    /// </summary>
    public LipsiEggrafonRequestDto RequestDto { get; set; } = new LipsiEggrafonRequestDto();
    /// <summary>
    /// Data source of the employee grid; it must hold exactly the employees whose ids are in
    /// RequestDto.ErgazomenoiIds.
    /// </summary>
    public List<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();
    /// <summary>
    /// Set by the reference capture in BuildErgazomenoiTab, so it stays null until the grid has
    /// rendered; that is why every caller uses Grid?.Rebind().
    /// </summary>
    public TelerikGrid<ErgazomenosProsopikoListDto> Grid;

    [Inject]
    public IToaster Toaster { get; set; }
    [Inject]
    public ProsopikoSignalrService ProsopikoSignalrService { get; set; }
    [Inject]
    public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }
    [Inject]
    public CacheListsService CacheListsService { get; set; }

    /// <summary>
    /// Latest search progress from the server. While it is null the progress bar is not rendered,
    /// so clearing it hides the bar.
    /// </summary>
    public MazikiLipsiEggrafonProgressDto Progress { get; set; }
    /// <summary>
    /// Latest download progress. Once it is set it stays shown as JSON for the rest of the page's
    /// life, because nothing in this class clears it.
    /// </summary>
    public MazikiLipsiEggrafonDownloadProgressDto ProgressLipsis { get; set; }
    /// <summary>
    /// Whole-number percent, truncated by integer division: 37 done of 120 gives 3700 / 120 = 30.
    /// It returns 0 when Progress is null or the total is not above zero, which also avoids
    /// dividing by zero.
    /// </summary>
    public int ProgressBarValue => Progress is { SynoloEggrafon: > 0 } ? Progress.YpologismenesEggrafes * 100 / Progress.SynoloEggrafon : 0;
    /// <summary>
    /// Search result grouped by an int key, and each entry is counted as one employee in the
    /// summary. Null means no search has finished yet, and an empty dictionary means the search
    /// found nothing; the page renders each case differently.
    /// </summary>
    public Dictionary<int, List<DmsDocumentWithMeta>> EggrafaErgazomenon { get; set; }
    public bool IsErgazomenoiModalOpen { get; set; }
    /// <summary>
    /// Document types for the first multiselect, loaded once at start through the cache service.
    /// </summary>
    public EidosEggrafouDto[] EidiEggrafou { get; set; }
    /// <summary>
    /// Value and description pairs of the KatastasiEggrafou enum, used by the status multiselect:
    /// Key is stored in the request and Value is shown.
    /// </summary>
    public List<Pair<int, string>> KatastaseisEggrafou { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Registration comes first, so the handlers are attached before the awaited cache call
        // lets other work run.
        await registerToSignalR();
        KatastaseisEggrafou = EnumHelper.GetDescriptionsList<KatastasiEggrafou>();
        EidiEggrafou = await CacheListsService.GetAllEidiEggrafoyUnfilteredCached();
    }

    /// <summary>
    /// Merges a new selection into the current one. Only employees whose Id is not already selected
    /// are added: with {1,2} selected and {2,3} arriving, only 3 is added. The query is lazy and
    /// runs twice, once for the ids and once for the objects. The ids must be added first, because
    /// that does not change SelectedErgazomenoi; if the object list were filled first, the second
    /// run would see those employees as already selected and add no ids.
    /// </summary>
    private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> selectedErgazomenoi)
    {
        // Hides any earlier progress bar, since it belongs to a search over a different set of
        // employees.
        Progress = null;
        // Creates the id list on first use so AddRange has a target.
        RequestDto.ErgazomenoiIds ??= new List<int>();
        var se = selectedErgazomenoi.Where(se => !SelectedErgazomenoi.Select(e => e.Id).Contains(se.Id));
        var seids = se.Select(se => se.Id);
        RequestDto.ErgazomenoiIds.AddRange(seids);
        SelectedErgazomenoi.AddRange(se);
        // The grid's Data is the same list, changed in place, so the grid has to be told to
        // re-read it.
        Grid?.Rebind();
        Toaster.Success("Οι Εργαζόμενοι προστέθηκαν.");
        StateHasChanged();
    }
    /// <summary>
    /// Replaces both lists with new empty ones instead of clearing them. StateHasChanged then
    /// renders the grid again with the new list as its Data.
    /// </summary>
    private void RemoveAllErgazomenous()
    {
        RequestDto.ErgazomenoiIds = new List<int>();
        SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
        Grid?.Rebind();
        StateHasChanged();

    }
    /// <summary>
    /// Removes one employee from both lists. If the id is missing, FirstOrDefault gives null and
    /// List.Remove just returns false, so nothing changes.
    /// </summary>
    private void RemoveErgazomeno(int ergId)
    {
        RequestDto.ErgazomenoiIds.Remove(ergId);
        SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));
        Grid?.Rebind();
        StateHasChanged();

    }

    /// <summary>
    /// Sends the current RequestDto, filters included, to the download service.
    /// </summary>
    private async Task OnDownloadEggrafaClicked()
    {
        await ErgazomenoiEggrafaHttpService.DownloadZipEggrafaErgazomenon(RequestDto);
    }

    /// <summary>
    /// Clears the old progress, then asks the service to start the search. Results do not come back
    /// from this call; they arrive later through MazikiAntlisiEggrafonProgressed.
    /// </summary>
    private async Task OnAnazitisiEggrafonClicked()
    {
        Progress = null;
        await ProsopikoSignalrService.StartMazikiAntlisiEggrafon(RequestDto);
    }
    /// <summary>
    /// Runs for each search progress message and stores it for the progress bar. On the finished
    /// message, the found documents are copied into EggrafaErgazomenon, which drives the summary
    /// and the download button, and Progress is reset to null so the bar disappears.
    /// </summary>
    private void MazikiAntlisiEggrafonProgressed(object sender, MazikiLipsiEggrafonProgressDto e)
    {
        Progress = e;
        if (Progress.Finished)
        {
            EggrafaErgazomenon = Progress.EggrafaErgazomenon;
            Task.Delay(5000);
            Progress = null;
        }
        StateHasChanged();
    }
    /// <summary>
    /// Runs for each download progress message. It stores the message, which is then rendered as
    /// JSON.
    /// </summary>
    private void MazikiLipsiEggrafonProgressed(object sender, MazikiLipsiEggrafonDownloadProgressDto e)
    {
        ProgressLipsis = e;
        _ = ProgressLipsis.ZippedEggrafaStream;
        StateHasChanged();

    }
    /// <summary>
    /// Joins each group and attaches its handler, in pairs: search progress first, then download
    /// progress.
    /// </summary>
    private async Task registerToSignalR()
    {
        await ProsopikoSignalrService.JoinGroupAsync("pub_antlisi_eggrafon");
        ProsopikoSignalrService.MazikiAntlisiEggrafonProgressed += MazikiAntlisiEggrafonProgressed;
        await ProsopikoSignalrService.JoinGroupAsync("pub_lipsi_eggrafon");
        ProsopikoSignalrService.MazikiLipsiEggrafonProgressed += MazikiLipsiEggrafonProgressed;

    }
    /// <summary>
    /// Reverses the registration step by step, so the service no longer calls back into this
    /// component once it has been disposed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync("pub_antlisi_eggrafon");
        ProsopikoSignalrService.MazikiAntlisiEggrafonProgressed -= MazikiAntlisiEggrafonProgressed;
        await ProsopikoSignalrService.LeaveGroupAsync("pub_lipsi_eggrafon");
        ProsopikoSignalrService.MazikiLipsiEggrafonProgressed -= MazikiLipsiEggrafonProgressed;

    }

    /// <summary>
    /// Builds, in this order: a card with the two tabs, the search and remove-all buttons, the
    /// result summary, the search progress bar, the download progress JSON, and then, outside the
    /// card, the employee selection modal. Each position has a fixed sequence number, which
    /// Blazor's diff relies on, so the conditional blocks keep their own numbers whether or not
    /// they render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Μαζική Λήψη Εγγράφων Εργαζομένων - Παράμετροι Ενέργειας</h4></div>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");
        builder.OpenComponent<TelerikTabStrip>(5);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<TabStripTab>(0);
            tabs.AddAttribute(1, "Title", "Επιλογή Εργαζομένων");
            tabs.AddAttribute(2, "ChildContent", (RenderFragment)BuildErgazomenoiTab);
            tabs.CloseComponent();
            tabs.OpenComponent<TabStripTab>(3);
            tabs.AddAttribute(4, "Title", "Φίλτρα Εγγράφων");
            tabs.AddAttribute(5, "ChildContent", (RenderFragment)BuildFiltraTab);
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "d-flex align-items-center justify-content-center w-100");
        // The search and remove-all buttons appear only when at least one employee is selected.
        if (SelectedErgazomenoi != null && SelectedErgazomenoi.Count > 0)
        {
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "class", "btn btn-primary btn my-2 text-uppercase");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAnazitisiEggrafonClicked));
            builder.AddContent(12, "Αναζήτηση Εγγράφων Εργαζομένων");
            builder.CloseElement();
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
            builder.AddContent(16, "Αφαίρεση Όλων των Εργαζομένων");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // There are three outcomes: null renders nothing, a non-empty result renders counts and a
        // download button, and an empty result renders a warning.
        if (EggrafaErgazomenon != null && EggrafaErgazomenon.Count > 0)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "alert alert-info mx-2");
            builder.AddContent(19, "Βρέθηκαν ");
            // The total is the sum of all list lengths: {5:[a,b], 9:[c]} shows 3 documents for 2
            // employees.
            builder.AddContent(20, EggrafaErgazomenon.SelectMany(ee => ee.Value).Count());
            builder.AddContent(21, " Έγγραφα για ");
            builder.AddContent(22, EggrafaErgazomenon.Count);
            builder.AddContent(23, " Εργαζομένους.");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "d-flex align-items-center justify-content-center w-100");
            builder.OpenElement(26, "button");
            builder.AddAttribute(27, "class", "btn btn-primary btn my-2 text-uppercase");
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDownloadEggrafaClicked));
            builder.AddContent(29, "Λήψη Εγγράφων");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (EggrafaErgazomenon != null && EggrafaErgazomenon.Count == 0)
        {
            builder.AddMarkupContent(30, "<div class=\"alert alert-warning mx-2\">Δεν βρέθηκαν Έγγραφα για τους Εργαζομένους που έχετε επιλέξει.</div>");
        }

        if (Progress != null)
        {
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(33);
            builder.AddAttribute(34, "Value", ProgressBarValue);
            builder.AddAttribute(35, "HasFinished", Progress.Finished);
            // The bar shows an error state only if at least one error is a stopping error, while
            // the template below lists every error.
            builder.AddAttribute(36, "HasError", Progress.Errors.Any(x => x.IsStoppingError));
            builder.AddAttribute(37, "HeaderTemplate", (RenderFragment)(header => header.AddContent(0, "Άντληση Εγγράφων")));
            builder.AddAttribute(38, "InfoTemplate", (RenderFragment)BuildProgressInfo);
            builder.AddAttribute(39, "ErrorTemplate", (RenderFragment)(errors =>
            {
                foreach (var error in Progress.Errors)
                {
                    errors.OpenElement(0, "div");
                    errors.AddContent(1, error.ErrorMessage);
                    errors.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        if (ProgressLipsis != null)
        {
            builder.OpenComponent<PrintJson>(40);
            builder.AddAttribute(41, "Input", ProgressLipsis);
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The modal is always in the tree and IsOpen controls whether it shows. Closing it resets
        // the flag so the add button can open it again.
        builder.OpenComponent<Modal>(42);
        builder.AddAttribute(43, "FixedWidth", "95%");
        builder.AddAttribute(44, "FixedHeight", "95%");
        builder.AddAttribute(45, "IsOpen", IsErgazomenoiModalOpen);
        builder.AddAttribute(46, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsErgazomenoiModalOpen = false));
        builder.AddAttribute(47, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<ErgazomenosList>(0);
            content.AddAttribute(1, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            content.AddAttribute(2, "ShowReportsAndActions", false);
            // When the user finishes selecting, the chosen list goes to
            // OnSelectedErgazomenoiChanged, which merges it with the existing selection.
            content.AddAttribute(3, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, OnSelectedErgazomenoiChanged));
            content.AddAttribute(4, "SelectAdditionalFiltersByDefault", false);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Employees tab: an add button that opens the modal, a remove-all button when something is
    /// selected, and the grid whenever the list is not null, even when it is empty.
    /// </summary>
    private void BuildErgazomenoiTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-end w-100");
        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "class", "btn btn-primary btn my-2 text-uppercase");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsErgazomenoiModalOpen = true));
        builder.AddContent(5, "Προσθήκη Εργαζομένων");
        builder.CloseElement();
        if (SelectedErgazomenoi != null && SelectedErgazomenoi.Count > 0)
        {
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
            builder.AddContent(9, "Αφαίρεση Όλων των Εργαζομένων");
            builder.CloseElement();
        }
        builder.CloseElement();

        if (SelectedErgazomenoi != null)
        {
            builder.OpenComponent<TelerikGrid<ErgazomenosProsopikoListDto>>(10);
            builder.AddAttribute(11, "Data", SelectedErgazomenoi);
            builder.AddAttribute(12, "Pageable", true);
            builder.AddAttribute(13, "Sortable", true);
            builder.AddAttribute(14, "Resizable", true);
            builder.AddAttribute(15, "Reorderable", true);
            builder.AddAttribute(16, "PageSize", 10);
            builder.AddAttribute(17, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the grid instance so the selection handlers can call Rebind on it.
            builder.AddComponentReferenceCapture(18, component => Grid = (TelerikGrid<ErgazomenosProsopikoListDto>)component);
            builder.CloseComponent();
        }
        else
        {
            builder.AddMarkupContent(19, "<div class=\"alert alert-warning\">Δεν έχετε επιλέξει Εργαζομένους.</div>");
        }
    }

    /// <summary>
    /// Grid columns: a status icon, the code with any old code, five plain text columns, and a
    /// locked column with a per-row remove button.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", "Katastasi");
        builder.AddAttribute(2, "Title", "Κατάσταση");
        builder.AddAttribute(3, "Width", "100px");
        builder.AddAttribute(4, "Template", (RenderFragment<object>)(context => template =>
        {
            // The template receives the row as object, so it is cast back to the DTO before its
            // fields are read.
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            template.OpenElement(0, "div");
            template.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
            // Only the Energos status gets the green check; every other status shows the red
            // cross.
            if (ergazomenos.Katastasi == KatastasiErgazomenou.Energos)
            {
                template.AddMarkupContent(2, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
            }
            else
            {
                template.AddMarkupContent(3, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
            }
            template.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(5);
        builder.AddAttribute(6, "Field", "Kodikos");
        builder.AddAttribute(7, "Title", "Κωδ.");
        builder.AddAttribute(8, "Width", "100px");
        builder.AddAttribute(9, "Template", (RenderFragment<object>)(context => template =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            template.OpenElement(0, "div");
            template.AddAttribute(1, "class", "d-flex flex-column");
            template.OpenElement(2, "span");
            template.AddContent(3, ergazomenos.Kodikos);
            template.CloseElement();
            // The old code line is added only when PaliosKodikos has non-blank text.
            if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
            {
                template.OpenElement(4, "span");
                template.AddContent(5, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
                template.CloseElement();
            }
            template.CloseElement();
        }));
        builder.CloseComponent();

        AddColumn(builder, 10, "Eponimo", "Επώνυμο", "150px");
        AddColumn(builder, 11, "Onoma", "Όνομα", "150px");
        AddColumn(builder, 12, "OnomaPatros", "Όνομα Πατέρα", "150px");
        AddColumn(builder, 13, "OnomaMitros", "Όνομα Μητέρας", "150px");
        AddColumn(builder, 14, "Afm", "Α.Φ.Μ.", "100px");

        builder.OpenComponent<GridColumn>(15);
        builder.AddAttribute(16, "Field", "Id");
        builder.AddAttribute(17, "Title", "");
        builder.AddAttribute(18, "Width", "100px");
        // Locked keeps the remove column fixed in place while the other columns scroll or are
        // reordered.
        builder.AddAttribute(19, "Locked", true);
        builder.AddAttribute(20, "Template", (RenderFragment<object>)(context => template =>
        {
            var item = context as ErgazomenosProsopikoListDto;
            template.OpenElement(0, "button");
            template.AddAttribute(1, "class", "my-0 btn btn-sm btn-outline-danger");
            // Each row's lambda captures its own item, so the button removes that row's employee
            // by Id.
            template.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveErgazomeno(item.Id)));
            template.AddMarkupContent(3, "<i class=\"fas fa-trash-alt\"></i>");
            template.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Adds a plain bound column. OpenRegion gives the helper its own sequence space, so its inner
    /// numbers 0 to 3 can repeat across calls, and the caller passes a distinct outer number (10 to
    /// 14).
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", field);
        builder.AddAttribute(2, "Title", title);
        builder.AddAttribute(3, "Width", width);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Filters tab: a multiselect for document types, one for status, three from/to date pairs, and
    /// a protocol number text box. Each control writes directly into RequestDto, and there is no
    /// check here that a from date comes before its to date.
    /// </summary>
    private void BuildFiltraTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-6 form-group mb-2");
        builder.AddMarkupContent(4, "<label>Είδος Εγγράφου</label>");
        builder.OpenComponent<TelerikMultiSelect<EidosEggrafouDto, int>>(5);
        builder.AddAttribute(6, "Class", "w-100");
        builder.AddAttribute(7, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(8, "Data", EidiEggrafou);
        builder.AddAttribute(9, "TextField", "Perigrafi");
        builder.AddAttribute(10, "ValueField", "Id");
        builder.AddAttribute(11, "Placeholder", "Επιλογή...");
        builder.AddAttribute(12, "Filterable", true);
        builder.AddAttribute(13, "ClearButton", true);
        builder.AddAttribute(14, "Value", RequestDto.EidiEggrafonIds);
        // ValueChanged replaces the whole list in RequestDto with the one the control sends.
        builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => RequestDto.EidiEggrafonIds = value));
        // ValueExpression names the bound property for the Telerik control, and it must point at
        // the same property that ValueChanged sets.
        builder.AddAttribute(16, "ValueExpression", (Expression<Func<List<int>>>)(() => RequestDto.EidiEggrafonIds));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "col-6 form-group mb-1");
        builder.AddMarkupContent(19, "<label>Κατάσταση Εγγράφου</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(20);
        builder.AddAttribute(21, "Class", " w-100");
        builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(23, "Data", KatastaseisEggrafou);
        builder.AddAttribute(24, "TextField", "Value");
        builder.AddAttribute(25, "ValueField", "Key");
        builder.AddAttribute(26, "Placeholder", "Επιλογή...");
        // The status multiselect stores the enum's int keys, taken from KatastaseisEggrafou.
        builder.AddAttribute(27, "Value", RequestDto.KatastasisEggrafon);
        builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => RequestDto.KatastasisEggrafon = value));
        builder.AddAttribute(29, "ValueExpression", (Expression<Func<List<int>>>)(() => RequestDto.KatastasisEggrafon));
        builder.CloseComponent();
        builder.CloseElement();

        // Each picker gets the current value, a setter and an expression for the same RequestDto
        // property; all three must refer to that one property.
        AddDatePicker(builder, 30, "Από Ημ. Απάντησης Ελέγχου", RequestDto.ApoImerominiaApantisisElegxou,
            value => RequestDto.ApoImerominiaApantisisElegxou = value, () => RequestDto.ApoImerominiaApantisisElegxou);
        AddDatePicker(builder, 31, "Έως Ημ. Απάντησης Ελέγχου", RequestDto.EosImerominiaApantisisElegxou,
            value => RequestDto.EosImerominiaApantisisElegxou = value, () => RequestDto.EosImerominiaApantisisElegxou);
        AddDatePicker(builder, 32, "Από Ημ. Προσκόμισης", RequestDto.ApoImerominiaProskomisis,
            value => RequestDto.ApoImerominiaProskomisis = value, () => RequestDto.ApoImerominiaProskomisis);
        AddDatePicker(builder, 33, "Έως Ημ. Προσκόμισης", RequestDto.EosImerominiaProskomisis,
            value => RequestDto.EosImerominiaProskomisis = value, () => RequestDto.EosImerominiaProskomisis);
        AddDatePicker(builder, 34, "Από Ημ. Πρωτοκόλλου", RequestDto.ApoImerominiaProtokollou,
            value => RequestDto.ApoImerominiaProtokollou = value, () => RequestDto.ApoImerominiaProtokollou);
        AddDatePicker(builder, 35, "Έως Ημ. Πρωτοκόλλου", RequestDto.EosImerominiaProtokollou,
            value => RequestDto.EosImerominiaProtokollou = value, () => RequestDto.EosImerominiaProtokollou);

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "col-3 form-group mb-2");
        builder.AddMarkupContent(38, "<label>Αριθμός Πρωτοκόλλου</label>");
        builder.OpenElement(39, "input");
        builder.AddAttribute(40, "class", "form-control");
        // This is the hand-written form of @bind: the value is formatted for display, and on
        // change the binder converts the text back and assigns it to RequestDto.
        builder.AddAttribute(41, "value", BindConverter.FormatValue(RequestDto.ArithmosProtokollou));
        builder.AddAttribute(42, "onchange", EventCallback.Factory.CreateBinder(this, value => RequestDto.ArithmosProtokollou = value, RequestDto.ArithmosProtokollou));
        // Marks value as updated by the browser, so the renderer keeps its copy of the attribute
        // in step with what the user typed.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Adds one labelled date picker inside its own region, numbered 30 to 35 by the caller. The
    /// value, setter and expression come in separately because a helper cannot take the property
    /// itself by reference.
    /// </summary>
    private void AddDatePicker(RenderTreeBuilder builder, int sequence, string label, DateTime? value, Action<DateTime?> setter, Expression<Func<DateTime?>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-3 form-group mb-2");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(4);
        builder.AddAttribute(5, "Class", "form-control");
        builder.AddAttribute(6, "Value", value);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create(this, setter));
        builder.AddAttribute(8, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders "found X of Y" from Progress, and is called only while Progress is not null. The
    /// remaining time is shown only when minutes or seconds are above zero: 0 minutes and 0 seconds
    /// hides it, while 0 minutes and 12 seconds shows it.
    /// </summary>
    private void BuildProgressInfo(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<span style=\"font-weight:normal\">Έχουν βρεθεί </span>");
        builder.OpenElement(1, "span");
        builder.AddAttribute(2, "style", "font-weight:bold");
        builder.AddContent(3, Progress.YpologismenesEggrafes);
        builder.CloseElement();
        builder.AddMarkupContent(4, "<span style=\"font-weight:normal\"> από </span>");
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "style", "font-weight:bold");
        builder.AddContent(7, Progress.SynoloEggrafon);
        builder.CloseElement();
        if (Progress.YpoloipomenosXronosLepta > 0 || Progress.YpoloipomenosXronosDeuterolepta > 0)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "ml-2");
            builder.AddContent(10, "Χρόνος που απομένει: Λεπτά: ");
            builder.AddContent(11, Progress.YpoloipomenosXronosLepta);
            builder.AddContent(12, " Δευτερόλεπτα: ");
            builder.AddContent(13, Progress.YpoloipomenosXronosDeuterolepta);
            builder.CloseElement();
        }
    }
}
