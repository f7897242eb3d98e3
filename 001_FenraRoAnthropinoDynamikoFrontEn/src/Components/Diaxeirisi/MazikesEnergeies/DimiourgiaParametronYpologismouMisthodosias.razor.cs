/*
 * Blazor page that lets a user pick employees in a modal list, fill in a parameter request, start
 * a job over SignalR that creates calculation parameters for those employees, and watch its
 * progress. On initialization it joins a SignalR group, subscribes to the progress event and loads
 * the lookup lists for the combo boxes. Employees picked in the modal go into both
 * SelectedErgazomenoi (the grid rows) and RequestDto.ErgazomenoiIds (what is sent), and the two
 * lists have to stay in step. The start button sends RequestDto, and progress arrives later
 * through the event handler, which resets the form once the job is finished. DisposeAsync leaves
 * the group and unsubscribes in the reverse order of initialization.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies;

/// <summary>
/// Routed page whose render tree is built in code, so every frame carries a literal sequence
/// number, and each helper method wraps its frames in a region so its internal numbering can
/// restart at zero.
/// </summary>
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
[Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/DimiourgiaParametronYpologismouMisthodosias")]
public class DimiourgiaParametronYpologismouMisthodosias : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// The same SignalR service sends the start request and raises the progress event this
    /// component subscribes to in registerToSignalR.
    /// </summary>
    [Inject] public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
    [Inject] public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
    [Inject] public IToaster Toaster { get; set; }

    /// <summary>
    /// Set by the component reference capture while the employees grid renders, so it stays null
    /// until that tab has rendered once; this is why every Rebind call checks it first.
    /// </summary>
    public TelerikGrid<ErgazomenosMisthodosiaSnapshotDto> Grid;
    /// <summary>
    /// Starts with today's date as the start date, but the DTO that replaces it after a finished
    /// run is created without one, so the start button stays hidden until a date is picked again.
    /// </summary>
    public DimiourgiaParametronYpologismouRequestDto RequestDto { get; set; } = new() {ImerominiaApo = DateTime.Now};
    /// <summary>
    /// Grid rows for the chosen employees; their ErgazomenosId values match
    /// RequestDto.ErgazomenoiIds, and the add and remove methods change both lists together.
    /// </summary>
    public List<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; } = new();

    /// <summary>
    /// Null means no run is shown and the progress section is left out of the render; it is set by
    /// the progress handler and cleared when employees are added or a new run starts.
    /// </summary>
    public DimiourgiaParametronYpologismouProgressDto YpologismosProgress { get; set; }
    /// <summary>
    /// Key/value lookup lists for the combo boxes, where Key is the bound value and Value is the
    /// shown text; each stays null until its load in OnInitializedAsync completes.
    /// </summary>
    public List<Pair<int, string>> ProelefseisVasikouMisthou { get; set; }
    public List<Pair<int, string>> TropoiYpologismouOronErgasias { get; set; }
    public List<Pair<int, string>> OmadesYpologismou { get; set; }
    public List<Pair<int, string>> ProtypaMisthodosias { get; set; }
    public List<Pair<int, string>> KatigoriesAsfalistikonEisforonEpikourikis { get; set; }
    public List<Pair<int, string>> KatigoriesAsfalistikonEisforonPronoias { get; set; }

    /// <summary>
    /// Kept in step with the tab strip through ActiveTabIndexChanged and set back to the first tab
    /// when a run finishes.
    /// </summary>
    public int ActiveTabIndex { get; set; } = 0;
    public bool IsErgazomenoiModalOpen { get; set; }

    /// <summary>
    /// Enables the parameters tab only when the id list exists and holds at least one id, so an
    /// empty selection cannot be sent.
    /// </summary>
    public bool CanCreateParametrous => RequestDto.ErgazomenoiIds != null && RequestDto.ErgazomenoiIds.Any();
    /// <summary>
    /// Whole-number percentage with truncation: 37 of 120 records gives 3700 / 120 = 30. A total of
    /// zero or less gives 0 instead of dividing by zero. It is read only when YpologismosProgress
    /// is non-null.
    /// </summary>
    public int ProgressBarValue =>
        YpologismosProgress.SynoloEggrafon <= 0
            ? 0
            : YpologismosProgress.YpologismenesEggrafes * 100 / YpologismosProgress.SynoloEggrafon;

    /// <summary>
    /// Registers with SignalR before any lookup loads, then awaits each load in turn; the two
    /// enum-based lists are built locally with no HTTP call.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await registerToSignalR();

        OmadesYpologismou = await PairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
        TropoiYpologismouOronErgasias = EnumHelper.GetDescriptionsList<TroposYpologismouOronErgasias>();
        ProelefseisVasikouMisthou = EnumHelper.GetDescriptionsList<ProelefsiVasikouMisthou>();
        ProtypaMisthodosias = await PairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();

        KatigoriesAsfalistikonEisforonEpikourikis =
            await PairsMisthodosiaHttpService.GetKatigoriesAsfalistikonEisforonEpikourikisCachedAsync();
        KatigoriesAsfalistikonEisforonPronoias =
            await PairsMisthodosiaHttpService.GetKatigoriesAsfalistikonEisforonPronoiasAsync();
    }

    /// <summary>
    /// Called with the modal's selection and appends only the employees whose ErgazomenosId is not
    /// already selected. For example, with 1 and 2 selected and the modal returning 2 and 3, only 3
    /// is added to both lists. The success toast is shown even when nothing new was added.
    /// </summary>
    private void OnSelectedErgazomenoiChanged(List<ErgazomenosMisthodosiaSnapshotDto> selectedErgazomenoi)
    {
        // Hides the progress section of an earlier run, since it no longer matches the selection.
        YpologismosProgress = null;

        // The id list can be null, for example on a DTO created after a finished run, so it is
        // created before anything is appended.
        if (RequestDto.ErgazomenoiIds == null)
        {
            RequestDto.ErgazomenoiIds = new List<int>();
        }

        // This query is lazy and filters against SelectedErgazomenoi, so it is run twice. The ids
        // are appended first because once SelectedErgazomenoi is extended, running the query again
        // finds no new rows.
        var addedErgazomenoi = selectedErgazomenoi.Where(se =>
            !SelectedErgazomenoi.Select(e => e.ErgazomenosId).Contains(se.ErgazomenosId));
        var addedIds = addedErgazomenoi.Select(se => se.ErgazomenosId);
        RequestDto.ErgazomenoiIds.AddRange(addedIds);
        SelectedErgazomenoi.AddRange(addedErgazomenoi);

        // The grid's Data list was changed in place, so Rebind is needed for the grid to show the
        // new rows.
        if (Grid != null)
        {
            Grid.Rebind();
        }

        Toaster.Success("Οι Εργαζόμενοι προστέθηκαν.");

        StateHasChanged();
    }

    /// <summary>
    /// Replaces both lists instead of clearing them. The empty id list makes CanCreateParametrous
    /// false, which disables the parameters tab on the next render.
    /// </summary>
    private void RemoveAllErgazomenous()
    {
        RequestDto.ErgazomenoiIds = new List<int>();
        SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>();

        if (Grid != null)
        {
            Grid.Rebind();
        }

        StateHasChanged();
    }

    /// <summary>
    /// Removes the id from the request and the matching row from the grid list. If no row matches,
    /// FirstOrDefault gives null and the List.Remove call just returns false.
    /// </summary>
    private void RemoveErgazomeno(int ergId)
    {
        RequestDto.ErgazomenoiIds.Remove(ergId);
        SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.ErgazomenosId == ergId));

        if (Grid != null)
        {
            Grid.Rebind();
        }

        StateHasChanged();
    }

    /// <summary>
    /// Does not wait for the job's result; the result arrives through
    /// DimiourgiaParametronYpologismouProgressed. The old progress is cleared first so the previous
    /// bar disappears right away.
    /// </summary>
    public async Task OnStartDimiourgiaParametronYpologismouClicked()
    {
        YpologismosProgress = null;
        await MisthodosiaSignalrService.StartDimiourgiaParametronYpologismouAsync(RequestDto);
        StateHasChanged();
    }

    /// <summary>
    /// Event handler for progress pushed from the server. It keeps the latest snapshot for the
    /// progress bar, and on Finished it starts a new empty request, clears the selection and
    /// returns to the first tab, while keeping the final snapshot so the bar shows the completed
    /// state.
    /// </summary>
    private void DimiourgiaParametronYpologismouProgressed(object sender, DimiourgiaParametronYpologismouProgressDto e)
    {
        YpologismosProgress = e;

        if (YpologismosProgress.Finished)
        {
            // The new DTO has no start date and no id list, which hides the start button and
            // disables the parameters tab until the user fills them in again.
            RequestDto = new DimiourgiaParametronYpologismouRequestDto();
            SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>();
            ActiveTabIndex = 0;

            Toaster.Success("Οι Παράμετροι Υπολογισμού Δημιουργήθηκαν");
        }

        StateHasChanged();
    }

    /// <summary>
    /// Joins the group that the server publishes progress to and attaches the handler; the group
    /// name has to match the one left in DisposeAsync.
    /// </summary>
    private async Task registerToSignalR()
    {
        await MisthodosiaSignalrService.JoinGroupAsync("pub_dimiourgia_parametron_ypologismou");
        MisthodosiaSignalrService.OnDimiourgiaParametronYpologismouProgressed +=
            DimiourgiaParametronYpologismouProgressed;
    }

    /// <summary>
    /// Leaves the group and detaches the handler, so progress events no longer reach a disposed
    /// component.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await MisthodosiaSignalrService.LeaveGroupAsync("pub_dimiourgia_parametron_ypologismou");
        MisthodosiaSignalrService.OnDimiourgiaParametronYpologismouProgressed -=
            DimiourgiaParametronYpologismouProgressed;
    }

    /// <summary>
    /// Builds the card with the two tabs, the progress section while a run exists, and, after the
    /// card, the employee selection modal. The nested fragments for the tabs and the modal have
    /// their own builders, so their numbering starts again at zero.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2,
            "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Δημιουργία Παραμέτρων Υπολογισμού - Παράμετροι Ενέργειας</h4></div>");

        builder.OpenComponent<TelerikTabStrip>(3);
        builder.AddAttribute(4, "ActiveTabIndex", ActiveTabIndex);
        // Writes the clicked tab back so it stays selected across re-renders.
        builder.AddAttribute(5, "ActiveTabIndexChanged",
            EventCallback.Factory.Create<int>(this, index => ActiveTabIndex = index));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<TabStripTab>(0);
            tabs.AddAttribute(1, "Title", "Επιλογή Εργαζομένων");
            tabs.AddAttribute(2, "ChildContent", (RenderFragment)RenderErgazomenoiTab);
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(3);
            tabs.AddAttribute(4, "Title", "Δημιουργία Παραμέτρου");
            // Enabled only when at least one employee id is in the request.
            tabs.AddAttribute(5, "Disabled", !CanCreateParametrous);
            tabs.AddAttribute(6, "ChildContent", (RenderFragment)RenderParametroiTab);
            tabs.CloseComponent();
        }));
        builder.CloseComponent();

        if (YpologismosProgress != null)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(9);
            builder.AddAttribute(10, "Value", ProgressBarValue);
            builder.AddAttribute(11, "HasFinished", YpologismosProgress.Finished);
            // The bar is marked as failed only when some error has IsStoppingError set; the other
            // errors are still listed by the error template.
            builder.AddAttribute(12, "HasError", YpologismosProgress.Errors.Any(x => x.IsStoppingError));
            builder.AddAttribute(13, "HeaderTemplate",
                (RenderFragment)(header => header.AddContent(0, "Δημιουργία Παραμέτρων Υπολογισμού Μισθοδοσίας")));
            builder.AddAttribute(14, "InfoTemplate", (RenderFragment)RenderProgressInfo);
            builder.AddAttribute(15, "ErrorTemplate", (RenderFragment)RenderProgressErrors);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        // The modal is always in the tree and only IsOpen controls whether it shows; ModalClosed
        // sets the flag back so the add button can open it again.
        builder.OpenComponent<Modal>(16);
        builder.AddAttribute(17, "FixedWidth", "95%");
        builder.AddAttribute(18, "FixedHeight", "95%");
        builder.AddAttribute(19, "IsOpen", IsErgazomenoiModalOpen);
        builder.AddAttribute(20, "ModalClosed",
            EventCallback.Factory.Create<bool>(this, () => IsErgazomenoiModalOpen = false));
        builder.AddAttribute(21, "ChildContent", (RenderFragment)(modal =>
        {
            modal.OpenComponent<ErgazomenosList>(0);
            modal.AddAttribute(1, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            modal.AddAttribute(2, "ShowReportsAndActions", false);
            // Sends the employees chosen in the list to OnSelectedErgazomenoiChanged, which merges
            // them with the ones already selected.
            modal.AddAttribute(3, "ErgazomenoiSelectionCompleted",
                EventCallback.Factory.Create<List<ErgazomenosMisthodosiaSnapshotDto>>(this, OnSelectedErgazomenoiChanged));
            modal.AddAttribute(4, "SelectAdditionalFiltersByDefault", false);
            modal.AddAttribute(5, "ExcelExportEnabled", false);
            modal.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows the add button, plus a remove-all button when at least one employee is selected. The
    /// grid is rendered whenever the list exists, even when it is empty, and the warning appears
    /// below it in that case.
    /// </summary>
    private void RenderErgazomenoiTab(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "d-flex align-items-center justify-content-end w-100");

        b.OpenElement(2, "button");
        b.AddAttribute(3, "class", "btn btn-primary btn my-2 text-uppercase");
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsErgazomenoiModalOpen = true));
        b.AddContent(5, "Προσθήκη Εργαζομένων");
        b.CloseElement();

        if (SelectedErgazomenoi != null && SelectedErgazomenoi.Count > 0)
        {
            b.OpenElement(6, "button");
            b.AddAttribute(7, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
            b.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
            b.AddContent(9, "Αφαίρεση Όλων των Εργαζομένων");
            b.CloseElement();
        }

        b.CloseElement();

        if (SelectedErgazomenoi != null)
        {
            b.OpenComponent<TelerikGrid<ErgazomenosMisthodosiaSnapshotDto>>(10);
            b.AddAttribute(11, "Data", SelectedErgazomenoi);
            b.AddAttribute(12, "Pageable", true);
            b.AddAttribute(13, "Sortable", true);
            b.AddAttribute(14, "Resizable", true);
            b.AddAttribute(15, "Reorderable", true);
            b.AddAttribute(16, "GridColumns", (RenderFragment)RenderErgazomenoiColumns);
            // Keeps the grid instance so the add and remove methods can call Rebind after changing
            // its Data list in place.
            b.AddComponentReferenceCapture(17, grid => Grid = (TelerikGrid<ErgazomenosMisthodosiaSnapshotDto>)grid);
            b.CloseComponent();
        }

        if (SelectedErgazomenoi == null || SelectedErgazomenoi.Count == 0)
        {
            b.AddMarkupContent(18, "<div class=\"alert alert-warning\">Δεν έχετε επιλέξει Εργαζομένους.</div>");
        }
    }

    /// <summary>
    /// Each column gets its own region number. The last column is bound to ErgazomenosId and is
    /// locked, so the delete button stays visible while the grid scrolls sideways.
    /// </summary>
    private void RenderErgazomenoiColumns(RenderTreeBuilder b)
    {
        AddColumn(b, 0, "KatastasiErgazomenou", "Κατάσταση", "100px", template: RenderKatastasi);
        AddColumn(b, 1, "Kodikos", "Κωδ.", "100px", template: RenderKodikos);
        AddColumn(b, 2, "Eponimo", "Επώνυμο", "150px");
        AddColumn(b, 3, "Onoma", "Όνομα", "150px");
        AddColumn(b, 4, "OnomaPatros", "Όνομα Πατέρα", "150px");
        AddColumn(b, 5, "OnomaMitros", "Όνομα Μητέρας", "150px");
        AddColumn(b, 6, "Afm", "Α.Φ.Μ.", "100px");
        AddColumn(b, 7, "Amka", "Α.Μ.Κ.Α", "120px");
        AddColumn(b, 8, "EidosSymvasisPerigrafi", "Τρέχουσα Σύμβαση", "160px", sortable: false);
        AddColumn(b, 9, "OmadaYpologismouMisthodosias", "Ομάδα Μισθ.", "160px", sortable: false);
        AddColumn(b, 10, "ProtypoMisthodosiasPerigrafi", "Πρότυπο Μισθ.", "160px", sortable: false);
        AddColumn(b, 11, "ErgazomenosId", "", "100px", locked: true, template: RenderRemoveButton);
    }

    /// <summary>
    /// Sortable, Locked and Template are added only when they differ from the defaults, so
    /// otherwise GridColumn keeps its own defaults. Each attribute has a fixed sequence number, so
    /// leaving one out does not shift the others.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder b, int sequence, string field, string title, string width,
        bool sortable = true, bool locked = false, RenderFragment<object> template = null)
    {
        b.OpenRegion(sequence);
        b.OpenComponent<GridColumn>(0);
        b.AddAttribute(1, "Field", field);
        b.AddAttribute(2, "Title", title);
        b.AddAttribute(3, "Width", width);
        if (!sortable)
        {
            b.AddAttribute(4, "Sortable", false);
        }
        if (locked)
        {
            b.AddAttribute(5, "Locked", true);
        }
        if (template != null)
        {
            b.AddAttribute(6, "Template", template);
        }
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Grid templates receive the row as object, so it is cast back to the DTO; an Energos employee
    /// gets a green check and any other state a red cross.
    /// </summary>
    private RenderFragment RenderKatastasi(object context) => b =>
    {
        var ergazomenos = context as ErgazomenosMisthodosiaSnapshotDto;

        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
        if (ergazomenos.KatastasiErgazomenou == KatastasiErgazomenou.Energos)
        {
            b.AddMarkupContent(2, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
        }
        else
        {
            b.AddMarkupContent(3, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
        }
        b.CloseElement();
    };

    /// <summary>
    /// Shows the code, and under it the old code in parentheses only when the old code is not
    /// blank.
    /// </summary>
    private RenderFragment RenderKodikos(object context) => b =>
    {
        var ergazomenos = context as ErgazomenosMisthodosiaSnapshotDto;

        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "d-flex flex-column");
        b.OpenElement(2, "span");
        b.AddContent(3, ergazomenos.Kodikos);
        b.CloseElement();
        if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
        {
            b.OpenElement(4, "span");
            b.AddContent(5, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
            b.CloseElement();
        }
        b.CloseElement();
    };

    /// <summary>
    /// The lambda captures this row, so a click removes this employee from both lists.
    /// </summary>
    private RenderFragment RenderRemoveButton(object context) => b =>
    {
        var item = context as ErgazomenosMisthodosiaSnapshotDto;

        b.OpenElement(0, "button");
        b.AddAttribute(1, "class", "my-0 btn btn-sm btn-outline-danger");
        b.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveErgazomeno(item.ErgazomenosId)));
        b.AddMarkupContent(3, "<i class=\"fas fa-trash-alt\"></i>");
        b.CloseElement();
    };

    /// <summary>
    /// Binds every request field to an input. The weekly minutes table appears only while the hours
    /// switch is on, and values entered before it is turned off stay in the DTO.
    /// </summary>
    private void RenderParametroiTab(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "row mb-1");
        RenderDatePickerColumn(b, 2, "Ημ. Ισχύς Από", RequestDto.ImerominiaApo,
            v => RequestDto.ImerominiaApo = v, () => RequestDto.ImerominiaApo);
        RenderDatePickerColumn(b, 3, "Ημ. Ισχύς Έως", RequestDto.ImerominiaEos,
            v => RequestDto.ImerominiaEos = v, () => RequestDto.ImerominiaEos);
        RenderComboBoxColumn(b, 4, "col-4", "Ομάδα Υπολογισμού Μισθοδοσίας", OmadesYpologismou,
            RequestDto.OmadaYpologismouMisthodosiasId,
            v => RequestDto.OmadaYpologismouMisthodosiasId = v, () => RequestDto.OmadaYpologismouMisthodosiasId);
        b.CloseElement();

        b.OpenElement(5, "div");
        b.AddAttribute(6, "class", "row mb-1");
        RenderComboBoxColumn(b, 7, "col-4", "Πρότυπο Μισθοδοσίας", ProtypaMisthodosias,
            RequestDto.ProtypoMisthodosiasId,
            v => RequestDto.ProtypoMisthodosiasId = v, () => RequestDto.ProtypoMisthodosiasId);
        RenderComboBoxColumn(b, 8, "col-4", "Προέλευση Βασικού Μισθού", ProelefseisVasikouMisthou,
            RequestDto.ProelefsiVasikouMisthou,
            v => RequestDto.ProelefsiVasikouMisthou = v, () => RequestDto.ProelefsiVasikouMisthou);

        b.OpenElement(9, "div");
        b.AddAttribute(10, "class", "col-4 d-flex flex-column p-0");
        b.OpenElement(11, "label");
        b.AddContent(12, "Ανάλυση ωρών εργασίας");
        b.CloseElement();
        b.OpenComponent<TelerikSwitch<bool>>(13);
        b.AddAttribute(14, "OffLabel", "Όχι");
        b.AddAttribute(15, "OnLabel", "Ναι");
        b.AddAttribute(16, "Enabled", true);
        // This binding takes sequence numbers 17 to 19, so the weekly table that follows starts at
        // 20.
        AddBinding(b, 17, RequestDto.AnalisiOronErgasiasStiMisthodosia,
            v => RequestDto.AnalisiOronErgasiasStiMisthodosia = v, () => RequestDto.AnalisiOronErgasiasStiMisthodosia);
        b.CloseComponent();
        b.CloseElement();
        b.CloseElement();

        if (RequestDto.AnalisiOronErgasiasStiMisthodosia)
        {
            b.OpenElement(20, "div");
            b.AddAttribute(21, "class", "col-12 mb-1");
            b.OpenElement(22, "table");
            b.AddAttribute(23, "class", "table table-bordered");

            b.OpenElement(24, "thead");
            b.AddAttribute(25, "style", "text-align:center;");
            b.AddMarkupContent(26, "<tr><th colspan=\"7\">Ανάλυση ανά Ημέρα Εβδομάδας</th></tr>");
            b.OpenElement(27, "tr");
            RenderLeptaHeader(b, 28, "Δευ", RequestDto.LeptaErgasiasDeftera);
            RenderLeptaHeader(b, 29, "Τρι", RequestDto.LeptaErgasiasTriti);
            RenderLeptaHeader(b, 30, "Τετ", RequestDto.LeptaErgasiasTetarti);
            RenderLeptaHeader(b, 31, "Πεμ", RequestDto.LeptaErgasiasPempti);
            RenderLeptaHeader(b, 32, "Παρ", RequestDto.LeptaErgasiasParaskevi);
            RenderLeptaHeader(b, 33, "Σαβ", RequestDto.LeptaErgasiasSavvato);
            RenderLeptaHeader(b, 34, "Κυρ", RequestDto.LeptaErgasiasKyriaki);
            b.CloseElement();
            b.CloseElement();

            b.OpenElement(35, "tbody");
            b.OpenElement(36, "tr");
            RenderLeptaInput(b, 37, "100%", RequestDto.LeptaErgasiasDeftera,
                v => RequestDto.LeptaErgasiasDeftera = v, () => RequestDto.LeptaErgasiasDeftera);
            RenderLeptaInput(b, 38, "100", RequestDto.LeptaErgasiasTriti,
                v => RequestDto.LeptaErgasiasTriti = v, () => RequestDto.LeptaErgasiasTriti);
            RenderLeptaInput(b, 39, "100", RequestDto.LeptaErgasiasTetarti,
                v => RequestDto.LeptaErgasiasTetarti = v, () => RequestDto.LeptaErgasiasTetarti);
            RenderLeptaInput(b, 40, "100", RequestDto.LeptaErgasiasPempti,
                v => RequestDto.LeptaErgasiasPempti = v, () => RequestDto.LeptaErgasiasPempti);
            RenderLeptaInput(b, 41, "100", RequestDto.LeptaErgasiasParaskevi,
                v => RequestDto.LeptaErgasiasParaskevi = v, () => RequestDto.LeptaErgasiasParaskevi);
            RenderLeptaInput(b, 42, "100", RequestDto.LeptaErgasiasSavvato,
                v => RequestDto.LeptaErgasiasSavvato = v, () => RequestDto.LeptaErgasiasSavvato);
            RenderLeptaInput(b, 43, "100", RequestDto.LeptaErgasiasKyriaki,
                v => RequestDto.LeptaErgasiasKyriaki = v, () => RequestDto.LeptaErgasiasKyriaki);
            b.CloseElement();
            b.CloseElement();

            b.CloseElement();
            b.CloseElement();
        }

        b.OpenElement(50, "div");
        b.AddAttribute(51, "class", "row mb-1");
        RenderComboBoxColumn(b, 52, "col-6", "Κατηγορία Ασφαλιστικών Εισφορών Επικουρικής",
            KatigoriesAsfalistikonEisforonEpikourikis, RequestDto.KatigoriaAsfalistikonEisforonEpikourikisId,
            v => RequestDto.KatigoriaAsfalistikonEisforonEpikourikisId = v,
            () => RequestDto.KatigoriaAsfalistikonEisforonEpikourikisId);
        RenderComboBoxColumn(b, 53, "col-6", "Κατηγορία Ασφαλιστικών Εισφορών Πρόνοιας",
            KatigoriesAsfalistikonEisforonPronoias, RequestDto.KatigoriaAsfalistikonEisforonPronoiasId,
            v => RequestDto.KatigoriaAsfalistikonEisforonPronoiasId = v,
            () => RequestDto.KatigoriaAsfalistikonEisforonPronoiasId);
        b.CloseElement();

        b.OpenElement(54, "div");
        b.AddAttribute(55, "class", "row mb-1");
        RenderSwitchColumn(b, 56, "Πρόβλεψη Φόρου για Εκκαθάριση Μόνο Από την Έναρξη της Σύμβασης",
            RequestDto.ProvlepsiForouMonoApoTinEnarksiTisSymvasis,
            v => RequestDto.ProvlepsiForouMonoApoTinEnarksiTisSymvasis = v,
            () => RequestDto.ProvlepsiForouMonoApoTinEnarksiTisSymvasis);
        RenderSwitchColumn(b, 57, "Πρόβλεψη Φόρου για Εκκαθάριση Μόνο Έως την Λήξη της Σύμβασης",
            RequestDto.ProvlepsiForouMonoEosTinEnarksiTisSymvasis,
            v => RequestDto.ProvlepsiForouMonoEosTinEnarksiTisSymvasis = v,
            () => RequestDto.ProvlepsiForouMonoEosTinEnarksiTisSymvasis);
        b.CloseElement();

        // The start button appears only once a start date is set and a calculation group has been
        // chosen, meaning a non-zero id.
        if (RequestDto.ImerominiaApo != default(DateTime) && RequestDto.OmadaYpologismouMisthodosiasId != 0)
        {
            b.OpenElement(58, "div");
            b.AddAttribute(59, "class", "d-flex align-items-center justify-content-center w-100");
            b.OpenElement(60, "button");
            b.AddAttribute(61, "class", "btn btn-primary btn my-2 text-uppercase");
            b.AddAttribute(62, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, OnStartDimiourgiaParametronYpologismouClicked));
            b.AddContent(63, "Έναρξη Δημιουργίας Παραμέτρων");
            b.CloseElement();
            b.CloseElement();
        }
    }

    /// <summary>
    /// Generic over TValue so the same helper can bind a DateTime or a nullable date field of the
    /// request.
    /// </summary>
    private void RenderDatePickerColumn<TValue>(RenderTreeBuilder b, int sequence, string label, TValue value,
        Action<TValue> setter, Expression<Func<TValue>> expression)
    {
        b.OpenRegion(sequence);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "col-4");
        b.OpenElement(2, "label");
        b.AddContent(3, label);
        b.CloseElement();
        b.OpenComponent<TelerikDatePicker<TValue>>(4);
        b.AddAttribute(5, "Class", "form-control");
        AddBinding(b, 6, value, setter, expression);
        b.CloseComponent();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Binds the pair's Key as the selected value and shows its Value as text, with filtering that
    /// matches text containing the typed input and a button to clear the choice.
    /// </summary>
    private void RenderComboBoxColumn<TValue>(RenderTreeBuilder b, int sequence, string columnClass, string label,
        List<Pair<int, string>> data, TValue value, Action<TValue> setter, Expression<Func<TValue>> expression)
    {
        b.OpenRegion(sequence);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", columnClass);
        b.OpenElement(2, "label");
        b.AddContent(3, label);
        b.CloseElement();
        b.OpenComponent<TelerikComboBox<Pair<int, string>, TValue>>(4);
        b.AddAttribute(5, "Class", "w-100");
        b.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
        b.AddAttribute(7, "Data", data);
        b.AddAttribute(8, "TextField", "Value");
        b.AddAttribute(9, "ValueField", "Key");
        b.AddAttribute(10, "Placeholder", "Επιλογή...");
        b.AddAttribute(11, "Filterable", true);
        b.AddAttribute(12, "ClearButton", true);
        AddBinding(b, 13, value, setter, expression);
        b.CloseComponent();
        b.CloseElement();
        b.CloseRegion();
    }

    private void RenderSwitchColumn(RenderTreeBuilder b, int sequence, string label, bool value,
        Action<bool> setter, Expression<Func<bool>> expression)
    {
        b.OpenRegion(sequence);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "col-6 d-flex flex-column");
        b.OpenElement(2, "label");
        b.AddContent(3, label);
        b.CloseElement();
        b.OpenComponent<TelerikSwitch<bool>>(4);
        AddBinding(b, 5, value, setter, expression);
        b.CloseComponent();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Turns minutes into whole hours and the remaining minutes: 450 gives "(7 Ώρες 30 Λεπτά)".
    /// Zero or less shows the day name only. It reads the DTO at render time, so it changes after
    /// each input edit triggers a re-render.
    /// </summary>
    private static void RenderLeptaHeader(RenderTreeBuilder b, int sequence, string day, int lepta)
    {
        b.OpenRegion(sequence);
        b.OpenElement(0, "th");
        b.AddContent(1, day + " ");
        b.AddContent(2, lepta > 0 ? $"({lepta / 60} Ώρες {lepta % 60} Λεπτά)" : "");
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Accepts 0 to 600 minutes, which is up to ten hours a day, in steps of 30.
    /// </summary>
    private void RenderLeptaInput(RenderTreeBuilder b, int sequence, string width, int value,
        Action<int> setter, Expression<Func<int>> expression)
    {
        b.OpenRegion(sequence);
        b.OpenElement(0, "td");
        b.OpenComponent<TelerikNumericTextBox<int>>(1);
        b.AddAttribute(2, "Min", 0);
        b.AddAttribute(3, "Max", 600);
        b.AddAttribute(4, "Step", 30);
        b.AddAttribute(5, "Width", width);
        AddBinding(b, 6, value, setter, expression);
        b.CloseComponent();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Uses the three sequence numbers sequence, sequence + 1 and sequence + 2 for Value,
    /// ValueChanged and ValueExpression, so callers must leave all three free. The callback is
    /// created against this component, so it re-renders after the setter runs.
    /// </summary>
    private void AddBinding<TValue>(RenderTreeBuilder b, int sequence, TValue value, Action<TValue> setter,
        Expression<Func<TValue>> expression)
    {
        b.AddAttribute(sequence, "Value", value);
        b.AddAttribute(sequence + 1, "ValueChanged", EventCallback.Factory.Create(this, setter));
        b.AddAttribute(sequence + 2, "ValueExpression", expression);
    }

    /// <summary>
    /// Shows how many records are done out of the total, and the remaining time only when its
    /// minutes or seconds are above zero.
    /// </summary>
    private void RenderProgressInfo(RenderTreeBuilder b)
    {
        b.AddMarkupContent(0, "<span style=\"font-weight:normal\">Έχουν δημιουργηθεί </span>");
        b.OpenElement(1, "span");
        b.AddAttribute(2, "style", "font-weight:bold");
        b.AddContent(3, YpologismosProgress.YpologismenesEggrafes);
        b.CloseElement();
        b.AddMarkupContent(4, "<span style=\"font-weight:normal\"> από </span>");
        b.OpenElement(5, "span");
        b.AddAttribute(6, "style", "font-weight:bold");
        b.AddContent(7, YpologismosProgress.SynoloEggrafon);
        b.CloseElement();

        if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
        {
            b.OpenElement(8, "span");
            b.AddAttribute(9, "class", "ml-2");
            b.AddContent(10, "Χρόνος που απομένει: Λεπτά: ");
            b.AddContent(11, YpologismosProgress.YpoloipomenosXronosLepta);
            b.AddContent(12, " Δευτερόλεπτα: ");
            b.AddContent(13, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
            b.CloseElement();
        }
    }

    /// <summary>
    /// Writes one paragraph per error with the employee id and a button that opens that employee's
    /// page in a new tab.
    /// </summary>
    private void RenderProgressErrors(RenderTreeBuilder b)
    {
        foreach (var error in YpologismosProgress.Errors)
        {
            b.OpenElement(0, "p");
            b.AddContent(1, "Δεν μπόρεσαν να να δημιουργηθούν Παράμετροι για τον Εργαζόμενο με Id ");
            b.AddContent(2, error.ErgazomenosId);
            b.OpenElement(3, "a");
            b.AddAttribute(4, "class", "btn btn-primary btn-sm mb-0 ml-1");
            b.AddAttribute(5, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
            b.AddAttribute(6, "href", $"/m/Ergazomenos/{error.ErgazomenosId}");
            b.AddAttribute(7, "target", "_blank");
            b.AddMarkupContent(8, "<i class=\"fas fa-user-edit\"></i>");
            b.CloseElement();
            b.CloseElement();
        }
    }
}
