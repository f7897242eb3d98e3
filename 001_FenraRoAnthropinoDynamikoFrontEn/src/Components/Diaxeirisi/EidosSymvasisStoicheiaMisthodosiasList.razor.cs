/*
 * Lists the payroll items attached to one contract type, lets the user filter them, and lets them
 * add items from templates, copy items from another contract type, edit an item's history or
 * delete it. OnInitializedAsync seeds the sorts and filters that the inherited list machinery
 * applies, and loads the lookup lists that the filter combos and dialogs read. Filter changes go
 * through the inherited OnFilterChanged into SubsetRequest, and LoadSubset asks the server for
 * rows only once a contract type filter is present. BuildRenderTree draws the filter card, the
 * grid and four dialogs, whose visibility is driven by the open flags and IdToDelete. In Select
 * mode the component acts as a picker whose checked rows are handed to a parent callback.
 */
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

/// <summary>
/// A page reachable by three routes that differ only in how many ids they carry; the ids become
/// initial filters, while Mode, the selection callback and IsAnadromikoView can only come from a
/// parent component.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias")]
[Route("/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias/{SelectedEidosSymvasisId:int}")]
[Route("/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias/{SelectedEidosSymvasisId:int}/{SelectedEidosSymvasisStoicheioMisthodosiasId:int}")]
public class EidosSymvasisStoicheiaMisthodosiasList : BaseList<EidosSymvasisStoicheioMisthodosiasListDto>
{
    /// <summary>
    /// Comes from the route or a parent, and is overwritten by OnEidosSymvasisChanged; several
    /// actions refuse to run while it is null.
    /// </summary>
    [Parameter] public int? SelectedEidosSymvasisId { get; set; }
    /// <summary>
    /// When given, OnInitializedAsync narrows the list to the single row with this Id.
    /// </summary>
    [Parameter] public int? SelectedEidosSymvasisStoicheioMisthodosiasId { get; set; }
    /// <summary>
    /// Default shows the management buttons and action column; Select shows checkboxes, multiple
    /// selection and an insert button.
    /// </summary>
    [Parameter] public ComponentListMode Mode { get; set; }
    /// <summary>
    /// Raised only in Select mode, with a copy of the checked rows, by
    /// OnInsertSelectedToSymvasiClick.
    /// </summary>
    [Parameter] public EventCallback<List<EidosSymvasisStoicheioMisthodosiasListDto>> AddSelectedStoicheiaToSymvasiClicked { get; set; }
    /// <summary>
    /// Restricts both the initial filter and the group-type combo to the PagioSyntakti and
    /// PagioSyntaktiNoemvrisApoDekemvri group types.
    /// </summary>
    [Parameter] public bool IsAnadromikoView { get; set; }

    [Inject] public EidosSymvasisStoicheioMisthodosiasHttpService EidosSymvasisStoicheioMisthodosiasHttpService { get; set; } = default!;
    [Inject] public StoicheioMisthodosiasIstorikoHttpService StoicheioMisthodosiasIstorikoHttpService { get; set; } = default!;
    /// <summary>
    /// Supplies the lookup lists used by the filter combos and passed into the edit dialog.
    /// </summary>
    [Inject] public PairsMisthodosiaHttpService PairsHttpService { get; set; } = default!;
    [Inject] public IToaster Toaster { get; set; } = default!;
    #region Pairs
    /// <summary>
    /// Shared by the contract type filter combo and the copy dialog's combo.
    /// </summary>
    public List<EidosSymvasisBaseDto>? EidiSymvasis { get; set; }
    /// <summary>
    /// Keyed by the enum's int value with its description as text; filled in OnInitializedAsync,
    /// and holds only two entries in the anadromiko view.
    /// </summary>
    public Dictionary<int, string>? TyposStoicheiouPairs { get; set; }
    public List<Pair<int, string>>? OmadaStoicheiouPairs { get; set; }

    /// <summary>
    /// Controls the template-selection dialog; set only after a contract type is chosen.
    /// </summary>
    public bool IsAddMoreStoicheiaOpen { get; set; } = false;
    /// <summary>
    /// These three lists are loaded once and passed unchanged to StoicheiaMisthodosiasIstorikoList
    /// in the edit dialog.
    /// </summary>
    public List<Pair<int, string>>? TypoiYpologismou { get; set; }
    public List<Pair<string, string>>? EapForeisKratiseon { get; set; }
    public List<Pair<int, string>>? EapKodikoiApodoxon { get; set; }
    #endregion

    #region Dialog
    /// <summary>
    /// Row whose details the edit dialog shows; it must be set by OnEditModalClicked before that
    /// dialog opens, since the dialog body reads its properties.
    /// </summary>
    public EidosSymvasisStoicheioMisthodosiasListDto SelectedDto { get; set; } = default!;
    public bool IsEditModalOpen { get; set; } = false;
    public bool IsCopyModalOpen { get; set; } = false;
    /// <summary>
    /// Source contract type picked in the copy dialog; cleared again by OnCloseModal.
    /// </summary>
    public int? EidosSymvasisIdProsAntigrafi { get; set; }
    /// <summary>
    /// A non-null value is what makes the delete confirmation dialog visible; it is cleared on
    /// confirm or cancel.
    /// </summary>
    public int? IdToDelete { get; set; }
    #endregion

    /// <summary>
    /// Runs once before the first render, so every sort and filter added here is in place before
    /// the grid first reads data.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Rows are ordered first by group type and then by item code, all with the same direction
        // flag.
        InitialSorts.Add(new PropertySort(nameof(EidosSymvasisStoicheioMisthodosiasListDto.TyposOmadasStoicheiouMisthodosias), false));
        InitialSorts.Add(new PropertySort(nameof(EidosSymvasisStoicheioMisthodosiasListDto.KodikosTaldevel), false));
        InitialSorts.Add(new PropertySort(nameof(EidosSymvasisStoicheioMisthodosiasListDto.KodikosTaldevel), false));

        // Route ids become starting filters; because LoadSubset needs the EidosSymvasisId filter,
        // a page opened without a contract type id shows no rows until one is picked.
        if (SelectedEidosSymvasisId is not null)
            InitialFilters.Add(new PropertyFilter(nameof(EidosSymvasisStoicheioMisthodosiasListDto.EidosSymvasisId),
                SelectedEidosSymvasisId.ToString()!));
        if(SelectedEidosSymvasisStoicheioMisthodosiasId is not null)
            InitialFilters.Add(new PropertyFilter(nameof(EidosSymvasisStoicheioMisthodosiasListDto.Id),
                SelectedEidosSymvasisStoicheioMisthodosiasId.ToString()!));

        // The anadromiko view starts already filtered to the two fixed group types, so rows of
        // other types never appear in it.
        if (IsAnadromikoView)
        {
            InitialFilters.Add(new PropertyFilter(nameof(EidosSymvasisStoicheioMisthodosiasListDto.TyposOmadasStoicheiouMisthodosias),
                FilterHelper.EnumerableToPropertyFilterValue(new List<TyposOmadasStoicheiouMisthodosias>
                {
                    TyposOmadasStoicheiouMisthodosias.PagioSyntakti, TyposOmadasStoicheiouMisthodosias.PagioSyntaktiNoemvrisApoDekemvri
                }, false)));
        }

        // This list is fetched whether or not a contract type came through the route. The Browse
        // filter combo and the copy dialog's combo both read it.
        if (EidiSymvasis is null)
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();

        // Group list for the third filter combo.
        OmadaStoicheiouPairs = await PairsHttpService.GetOmadesStoicheiouMisthodosiasForStoicheioMisthodosiasPairsAsync();

        // Built fresh on every initialization so the two branches below never add to an earlier
        // set of entries.
        TyposStoicheiouPairs = new Dictionary<int, string>();

        // Keeps the combo consistent with the filter above: in the anadromiko view only the two
        // allowed group types can be offered.
        if (IsAnadromikoView)
        {
            // Walks every enum value and keeps only the two that match, each with its description
            // text.
            foreach (var enumVar in Enum.GetValues(typeof(TyposOmadasStoicheiouMisthodosias)))
            {
                if ((TyposOmadasStoicheiouMisthodosias)enumVar == TyposOmadasStoicheiouMisthodosias.PagioSyntakti ||
                    (TyposOmadasStoicheiouMisthodosias)enumVar == TyposOmadasStoicheiouMisthodosias.PagioSyntaktiNoemvrisApoDekemvri)
                {
                    TyposStoicheiouPairs.Add((int)enumVar, EnumHelper.GetDescription((Enum)(TyposOmadasStoicheiouMisthodosias)enumVar));
                }
            }
        }
        else
        {
            // Outside the anadromiko view every group type is offered.
            foreach (var enumVar in Enum.GetValues(typeof(TyposOmadasStoicheiouMisthodosias)))
            {
                TyposStoicheiouPairs.Add((int)enumVar, EnumHelper.GetDescription((Enum)(TyposOmadasStoicheiouMisthodosias)enumVar));
            }
        }

        // Loaded after the combo data; they are used only by the edit dialog.
        TypoiYpologismou = await PairsHttpService.GetTyposYpologismouAsync();
        EapForeisKratiseon = await PairsHttpService.GetEapForeisKratiseonAsync();
        EapKodikoiApodoxon = await PairsHttpService.GetEapKodikousApodoxonAsync();
    }

    /// <summary>
    /// Fetches rows only when SubsetRequest holds an EidosSymvasisId filter whose Filter is not
    /// null; in any other case Subset keeps whatever it already held and no request is made.
    /// </summary>
    public override async Task LoadSubset()
    {
        if (SubsetRequest.Filters != null && SubsetRequest.Filters.FirstOrDefault(x => x.PropertyName == nameof(EidosSymvasisStoicheioMisthodosiasListDto.EidosSymvasisId)) is
            { } eidosSymvasisIdFilter && eidosSymvasisIdFilter.Filter != null)
        {
            Subset = await EidosSymvasisStoicheioMisthodosiasHttpService.GetListSubset(SubsetRequest);
        }
    }

    /// <summary>
    /// Stores the chosen contract type first, so the add, copy and template dialogs use the new id,
    /// then reapplies the list filter with it.
    /// </summary>
    public async Task OnEidosSymvasisChanged(int? id)
    {
        SelectedEidosSymvasisId = id;

        await OnFilterChanged(new PropertyFilter(nameof(EidosSymvasisStoicheioMisthodosiasListDto.EidosSymvasisId), SelectedEidosSymvasisId.ToString()!));
    }

    /// <summary>
    /// The combo hands over the enum's int value, and its text form becomes the
    /// TyposOmadasStoicheiouMisthodosias filter value.
    /// </summary>
    public async Task OnTyposStoicheiouChanged(int? id)
    {
        await OnFilterChanged(new PropertyFilter($"{nameof(EidosSymvasisStoicheioMisthodosiasListDto.TyposOmadasStoicheiouMisthodosias)}", id.ToString()!));
    }

    /// <summary>
    /// Filters by group id through the same inherited path as the other combos.
    /// </summary>
    public async Task OnOmadaStoicheiouChanged(int? id)
    {
        await OnFilterChanged(new PropertyFilter($"{nameof(EidosSymvasisStoicheioMisthodosiasListDto.OmadaStoicheiouMisthodosiasId)}", id.ToString()!));
    }

    /// <summary>
    /// Called by the template picker in the add dialog with the chosen template rows; it sends
    /// their ids with the current contract type id in one request.
    /// </summary>
    public async Task InsertSelectedProtypa(List<StoicheioMisthodosiasProtypoListDto> lstSelected)
    {
        // Without a contract type there is nowhere to insert, so the call stops with an error
        // toast and nothing is sent.
        if (SelectedEidosSymvasisId is null)
        {
            Toaster.Error("Παρακαλώ επιλέξτε Είδος Σύμβασης", "Σφάλμα");
            return;
        }

        // Only the template Ids are sent; for example, picking templates 4 and 9 for contract type
        // 2 sends EidosSymvasisId 2 with ids [4, 9].
        InsertProtypaToEidosSymvasisDto dto = new InsertProtypaToEidosSymvasisDto()
        {            
            EidosSymvasisId = SelectedEidosSymvasisId.Value,
            ProtypaIdsForInsert = lstSelected.Select(x=> x.Id).ToList(),
        };

        // The grid reload and success toast run only if this awaited call returns without
        // throwing; the add dialog stays open, so more templates can be added.
        await EidosSymvasisStoicheioMisthodosiasHttpService.InsertFromProtypa(dto);

        ReloadGridData();
        Toaster.Success("Τα Στοιχεία Μισθοδοσίας έχουν εισαχθεί");
    }

    /// <summary>
    /// Closes the template dialog and reloads the grid so newly inserted items appear.
    /// </summary>
    public void CloseAddMoreStoicheiaModal()
    {
        IsAddMoreStoicheiaOpen = false;

        ReloadGridData();
    }

    /// <summary>
    /// Toggles the clicked row in the selection; for example, clicking a selected row removes it
    /// and clicking it again adds it back.
    /// </summary>
    private void OnRowClickHandler(GridRowClickEventArgs args)
    {
        EidosSymvasisStoicheioMisthodosiasListDto? model = args.Item as EidosSymvasisStoicheioMisthodosiasListDto;

        // Works on a copy and then assigns the result, so SelectedItems is replaced instead of
        // changed in place.
        var lstSelected = SelectedItems.ToList();
        if (SelectedItems.Contains(model))
        {
            lstSelected.Remove(model);
        }
        else
        {
            lstSelected.Add(model);
        }
        SelectedItems = lstSelected.AsEnumerable();
    }

    /// <summary>
    /// Serves two buttons: the copy dialog passes true and the Select-mode insert button passes
    /// false.
    /// </summary>
    public async Task OnInsertSelectedToSymvasiClick(bool copyMode = false)
    {
        if (copyMode)
        {
            // Both the current contract type and the one picked in the dialog are required, even
            // though the dialog's button is already disabled without a pick.
            if (SelectedEidosSymvasisId is null || EidosSymvasisIdProsAntigrafi is null)
            {
                Toaster.Error("Το Είδος Σύμβασης είναι υποχρεωτικό πεδίο!");
                return;
            }

            // Passes the dialog's pick first and the current contract type second; only a true
            // result closes the dialogs, reloads the grid and shows success, and a false one
            // leaves the dialog open with no message from here.
            if (await EidosSymvasisStoicheioMisthodosiasHttpService.CopyStoicheiaFromEidosSymvasisToOther((int) EidosSymvasisIdProsAntigrafi, (int) SelectedEidosSymvasisId))
            {
                OnCloseModal();
                Toaster.Success("Τα Στοιχεία αντιγράφηκαν με επιτυχία");
            }
        }
        else
        {
            // The parent receives its own copy of the checked rows, taken before the selection
            // list is emptied in place on the next line.
            await AddSelectedStoicheiaToSymvasiClicked.InvokeAsync(SelectedItems.ToList());
            ((List<EidosSymvasisStoicheioMisthodosiasListDto>)SelectedItems).Clear();
        }
    }

    /// <summary>
    /// Opens the template picker only once a contract type is chosen, because the picker and the
    /// insert both need that id.
    /// </summary>
    public void OnProsthikiClicked()
    {
        if (SelectedEidosSymvasisId is null)
        {
            Toaster.Error("Παρακαλώ επιλέξτε Είδος Σύμβασης", "Σφάλμα");
            return;
        }

        IsAddMoreStoicheiaOpen = true;
    }

    /// <summary>
    /// Colours each row by its group type through the GetBackgroundColorOmadas extension.
    /// </summary>
    private void OnRowRenderHandler(GridRowRenderEventArgs args)
    {
        EidosSymvasisStoicheioMisthodosiasListDto? model = args.Item as EidosSymvasisStoicheioMisthodosiasListDto;

        args.Class = model!.TyposOmadasStoicheiouMisthodosias.GetBackgroundColorOmadas();
    }

    /// <summary>
    /// Bound to the confirmation dialog's confirm action; clearing IdToDelete after the delete also
    /// hides that dialog.
    /// </summary>
    public async Task DeleteEidosSymvasisStoicheioMisthodosias()
    {
        if (IdToDelete != null)
        {
            await EidosSymvasisStoicheioMisthodosiasHttpService.Delete((int) IdToDelete);
            IdToDelete = null;
        }
        // Reloads even when there was no id to delete.
        ReloadGridData();
    }

    /// <summary>
    /// Shared close handler of the copy and edit dialogs; it resets both flags and the copy pick
    /// and reloads, so changes made in the edit dialog's history list show in the grid.
    /// </summary>
    public void OnCloseModal()
    {
        IsEditModalOpen = false;
        IsCopyModalOpen = false;
        EidosSymvasisIdProsAntigrafi = null;
        ReloadGridData();
    }

    /// <summary>
    /// Called from a row's edit button; SelectedDto is set before the flag so the dialog opens
    /// showing that row.
    /// </summary>
    public void OnEditModalClicked(EidosSymvasisStoicheioMisthodosiasListDto dto)
    {
        SelectedDto = dto;
        IsEditModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Builds the markup by hand with fixed sequence numbers; the numbers must stay the same from
    /// one render to the next so Blazor can match old and new output, which is why the conditional
    /// blocks keep fixed numbers too.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Είδη Σύμβασης Στοιχεία Μισθοδοσίας")));
        builder.CloseComponent();

        // Column width depends on whether the contract type combo is shown: in Default mode four
        // col-3 filters fill the 12-column row (3+3+3+3), and in other modes three col-4 filters
        // fill it (4+4+4).
        var columnClass = "form-group " + (Mode == ComponentListMode.Default ? "col-3" : "col-4");

        builder.OpenElement(4, "section");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row");
        // The contract type combo exists only in Default mode; in other modes the contract type
        // comes from SelectedEidosSymvasisId alone.
        if (Mode == ComponentListMode.Default)
        {
            // The helpers open a region, so the gaps between starting numbers such as 12, 25 and
            // 39 just keep the outer numbers distinct and increasing.
            RenderFilterComboBox<EidosSymvasisBaseDto>(builder, 12, "form-group col-3", "Είδη σύμβασης",
                EidiSymvasis, "Id", "Perigrafi", OnEidosSymvasisChanged);
        }
        // KeyValuePair is the dictionary's element type, so Key and Value name its fields.
        RenderFilterComboBox<KeyValuePair<int, string>>(builder, 25, columnClass, "Τύπος Ομάδας",
            TyposStoicheiouPairs, "Key", "Value", OnTyposStoicheiouChanged);
        RenderFilterComboBox<Pair<int, string>>(builder, 39, columnClass, "Ομάδα",
            OmadaStoicheiouPairs, "Key", "Value", OnOmadaStoicheiouChanged);
        RenderFilterInput(builder, 53, columnClass, "Κωδικός Έγκριτος Ομάδας", nameof(EidosSymvasisStoicheioMisthodosiasListDto.OmadaKodikosTaldevel));
        builder.CloseElement();

        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "row");
        RenderFilterInput(builder, 63, "form-group col-3", "Κωδικός Έγκριτος Στοιχείου", nameof(EidosSymvasisStoicheioMisthodosiasListDto.KodikosTaldevel));
        RenderFilterInput(builder, 71, "form-group col-3", "ΑΑ Εμφάνισης Στοιχείου", nameof(EidosSymvasisStoicheioMisthodosiasListDto.AAEmfanisis));
        RenderFilterInput(builder, 79, "form-group col-3", "Συντομογραφία Στοιχείου", nameof(EidosSymvasisStoicheioMisthodosiasListDto.Syntomografia));
        RenderFilterInput(builder, 87, "form-group col-3", "Περιγραφή Στοιχείου", nameof(EidosSymvasisStoicheioMisthodosiasListDto.Onoma));
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(95, "div");
        builder.AddAttribute(96, "class", "card");
        builder.OpenElement(97, "div");
        builder.AddAttribute(98, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(99, "<h4 class=\"card-title my-auto\"><i class=\"fas fa-align-justify mr-1\"></i> Στοιχεία Μισθοδοσίας</h4>");
        // Default mode gets the add and copy buttons, Select mode gets a single insert button, and
        // any other mode gets neither.
        if (Mode == ComponentListMode.Default)
        {
            builder.OpenElement(100, "div");
            builder.OpenComponent<EgButton>(101);
            builder.AddAttribute(102, "OnClickButton", EventCallback.Factory.Create(this, OnProsthikiClicked));
            builder.AddAttribute(103, "ButtonText", "Προσθήκη");
            builder.AddAttribute(104, "ButtonClass", "btn-light btn-sm my-auto");
            builder.AddAttribute(105, "IconClass", "fa-solid fa-plus");
            builder.CloseComponent();
            builder.OpenComponent<EgButton>(107);
            // Only opens the copy dialog; the copy itself waits for the dialog's own button.
            builder.AddAttribute(108, "OnClickButton", EventCallback.Factory.Create(this, () => IsCopyModalOpen = true));
            builder.AddAttribute(109, "ButtonText", "Αντιγραφή απο άλλο Είδος Σύμβασης");
            builder.AddAttribute(110, "ButtonClass", "btn-light btn-sm my-auto ml-2");
            builder.AddAttribute(111, "IconClass", "fa-regular fa-copy");
            builder.CloseComponent();
            builder.CloseElement();
        }
        else if (Mode == ComponentListMode.Select)
        {
            builder.OpenComponent<EgButton>(112);
            builder.AddAttribute(113, "OnClickButton", EventCallback.Factory.Create(this, () => OnInsertSelectedToSymvasiClick(false)));
            builder.AddAttribute(114, "ButtonText", "Εισαγωγή");
            builder.AddAttribute(115, "ButtonClass", "btn-light btn-sm my-auto");
            builder.AddAttribute(116, "IconClass", "fa-solid fa-plus");
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(118, "div");
        builder.AddAttribute(119, "class", "card-body");
        builder.OpenComponent<EgLoader>(120);
        builder.AddAttribute(121, "IsLoading", IsLoading);
        builder.CloseComponent();

        // The inherited ReadItems answers the grid's read requests; row colour, row clicks and the
        // two-way SelectedItems binding are wired to this component.
        builder.OpenComponent<TelerikGrid<EidosSymvasisStoicheioMisthodosiasListDto>>(123);
        builder.AddAttribute(124, "EnableLoaderContainer", false);
        // Multiple selection is enabled only in Select mode, so row clicks and checkboxes pick
        // rows only there.
        builder.AddAttribute(125, "SelectionMode", Mode == ComponentListMode.Select ? GridSelectionMode.Multiple : GridSelectionMode.None);
        builder.AddAttribute(126, "Resizable", true);
        builder.AddAttribute(127, "Pageable", true);
        builder.AddAttribute(128, "Sortable", true);
        builder.AddAttribute(129, "Reorderable", true);
        builder.AddAttribute(130, "PageSize", SelectedPageSize);
        builder.AddAttribute(131, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(132, "OnRowRender", OnRowRenderHandler);
        builder.AddAttribute(133, "OnRowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowClickHandler));
        builder.AddAttribute(134, "SelectedItems", SelectedItems);
        // Lets the checkbox column write the selection back, alongside the row-click toggle.
        builder.AddAttribute(135, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<EidosSymvasisStoicheioMisthodosiasListDto>>(this, value => SelectedItems = value));
        builder.AddAttribute(136, "GridSettings", (RenderFragment)(settings =>
        {
            settings.OpenComponent<GridPagerSettings>(137);
            settings.AddAttribute(138, "InputType", PagerInputType.Buttons);
            settings.AddAttribute(139, "PageSizes", PageSizes);
            settings.AddAttribute(140, "ButtonCount", 10);
            settings.CloseComponent();
        }));
        builder.AddAttribute(141, "GridColumns", (RenderFragment)(columns =>
        {
            // A checkbox column appears in every mode other than Default.
            if (Mode != ComponentListMode.Default)
            {
                columns.OpenComponent<GridCheckboxColumn>(142);
                columns.AddAttribute(143, "CheckBoxOnlySelection", true);
                columns.CloseComponent();
            }
            RenderGridColumn(columns, 144, nameof(EidosSymvasisStoicheioMisthodosiasListDto.OmadasTyposPerigrafi), "Τύπος");
            RenderGridColumn(columns, 148, nameof(EidosSymvasisStoicheioMisthodosiasListDto.KodikosTaldevel), "Κωδικός Έγκριτος Στοιχείου Μισθοδοσίας");
            RenderGridColumn(columns, 152, nameof(EidosSymvasisStoicheioMisthodosiasListDto.CombinedOmadaKodikos), "Κωδικός Ομάδας");
            RenderGridColumn(columns, 156, nameof(EidosSymvasisStoicheioMisthodosiasListDto.OmadaOnoma), "Ομάδα");
            RenderGridColumn(columns, 160, nameof(EidosSymvasisStoicheioMisthodosiasListDto.CombinedStoicheioKodikos), "AA Εμφάνισης Στοιχείου Μισθοδοσίας");
            RenderGridColumn(columns, 164, nameof(EidosSymvasisStoicheioMisthodosiasListDto.Syntomografia), "Συντομογραφία Στοιχείου Μισθοδοσίας");
            RenderGridColumn(columns, 168, nameof(EidosSymvasisStoicheioMisthodosiasListDto.Onoma), "Περιγραφή Στοιχείου Μισθοδοσίας");

            columns.OpenComponent<GridColumn>(172);
            columns.AddAttribute(173, "Field", nameof(EidosSymvasisStoicheioMisthodosiasListDto.PosoStoicheioMisthodosiasIstoriko));
            columns.AddAttribute(174, "Title", "Ποσό");
            // The amount is formatted as currency in the el-GR culture whatever the browser
            // culture; for example, 1234.5 shows as "1.234,50 €".
            columns.AddAttribute(175, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as EidosSymvasisStoicheioMisthodosiasListDto;
                cell.AddContent(176, string.Format(CultureInfo.GetCultureInfo("el-GR"), "{0:C}", item!.PosoStoicheioMisthodosiasIstoriko));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(178);
            columns.AddAttribute(179, "Field", nameof(EidosSymvasisStoicheioMisthodosiasListDto.PosostoStoicheioMisthodosiasIstoriko));
            columns.AddAttribute(180, "Title", "Ποσοστό");
            // Two decimals in the current culture followed by " %"; for example, 12.5 shows as
            // "12.50 %" or "12,50 %" depending on that culture.
            columns.AddAttribute(181, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as EidosSymvasisStoicheioMisthodosiasListDto;
                cell.AddContent(182, string.Format("{0:0.00}", item!.PosostoStoicheioMisthodosiasIstoriko));
                cell.AddMarkupContent(183, " %");
            }));
            columns.CloseComponent();

            RenderGridColumn(columns, 185, nameof(EidosSymvasisStoicheioMisthodosiasListDto.TyposYpologismouStoicheioMisthodosiasIstoriko), "Τύπος Υπολογισμού");

            // The edit and delete buttons exist only in Default mode, where the rows are managed
            // rather than picked.
            if (Mode == ComponentListMode.Default)
            {
                columns.OpenComponent<GridColumn>(188);
                columns.AddAttribute(189, "Field", nameof(EidosSymvasisStoicheioMisthodosiasListDto.Id));
                columns.AddAttribute(190, "Title", "");
                columns.AddAttribute(191, "Width", "80px");
                columns.AddAttribute(192, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as EidosSymvasisStoicheioMisthodosiasListDto;
                    cell.OpenElement(193, "button");
                    cell.AddAttribute(194, "class", "my-0 btn btn-sm btn-outline-primary");
                    cell.AddAttribute(195, "type", "button");
                    // Each closure captures its own row, so the edit button opens the dialog for
                    // the row it was drawn in.
                    cell.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditModalClicked(item!)));
                    cell.AddMarkupContent(197, "<i class=\"fas fa-edit\"></i>");
                    cell.CloseElement();
                    cell.OpenElement(199, "button");
                    cell.AddAttribute(200, "class", "my-0 btn btn-sm btn-outline-danger");
                    cell.AddAttribute(201, "type", "button");
                    // Setting the id is the only step here; it makes the confirmation dialog
                    // visible, and the actual delete waits for its confirm.
                    cell.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = item!.Id));
                    cell.AddMarkupContent(203, "<i class=\"fas fa-trash-alt\"></i>");
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }
        }));
        // Keeps the inherited Grid field pointing at the live grid instance.
        builder.AddComponentReferenceCapture(204, value => Grid = (TelerikGrid<EidosSymvasisStoicheioMisthodosiasListDto>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        // Template-picker dialog; closing it only resets the flag without a reload, while inserts
        // reload the grid themselves.
        builder.OpenComponent<Modal>(206);
        builder.AddAttribute(207, "WindowSize", "lg");
        builder.AddAttribute(208, "Title", "Επιλογή στοιχείων μισθοδοσίας");
        builder.AddAttribute(209, "IsOpen", IsAddMoreStoicheiaOpen);
        builder.AddAttribute(210, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddMoreStoicheiaOpen = false));
        builder.AddAttribute(211, "FixedWidth", "90%");
        builder.AddAttribute(212, "Draggable", true);
        builder.AddAttribute(213, "ChildContent", (RenderFragment)(content =>
        {
            // The nested list gets the current contract type and Select mode, and its chosen
            // templates come back through InsertSelectedProtypa.
            content.OpenComponent<StoicheioMisthodosiasList>(214);
            content.AddAttribute(215, "SelectedEidosSymvasisId", SelectedEidosSymvasisId);
            content.AddAttribute(216, "Mode", ComponentListMode.Select);
            content.AddAttribute(217, "LoadedForSelection", true);
            content.AddAttribute(218, "AddSelectedProtypaClicked", EventCallback.Factory.Create<List<StoicheioMisthodosiasProtypoListDto>>(this, InsertSelectedProtypa));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // Copy dialog; its close handler OnCloseModal also clears the pick and reloads.
        builder.OpenComponent<Modal>(220);
        builder.AddAttribute(221, "Title", "Αντιγραφή απο άλλο Είδος Σύμβασης");
        builder.AddAttribute(222, "FixedWidth", "30%");
        builder.AddAttribute(223, "IsOpen", IsCopyModalOpen);
        builder.AddAttribute(224, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnCloseModal));
        builder.AddAttribute(225, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(226, "div");
            content.AddAttribute(227, "class", "row mb-2");
            content.OpenElement(228, "div");
            content.AddAttribute(229, "class", "form-group col-12");
            content.AddMarkupContent(230, "<label>Είδος Σύμβασης για Αντιγραφή Στοιχείων</label>");
            // Two-way bound to EidosSymvasisIdProsAntigrafi through Value, ValueChanged and
            // ValueExpression.
            content.OpenComponent<TelerikComboBox<EidosSymvasisBaseDto, int?>>(231);
            content.AddAttribute(232, "Class", "w-100");
            content.AddAttribute(233, "FilterOperator", StringFilterOperator.Contains);
            content.AddAttribute(234, "Data", EidiSymvasis);
            content.AddAttribute(235, "ValueField", "Id");
            content.AddAttribute(236, "TextField", "Perigrafi");
            content.AddAttribute(237, "Placeholder", "Επιλογή Είδους Σύμβασης...");
            content.AddAttribute(238, "Filterable", true);
            content.AddAttribute(239, "ClearButton", true);
            content.AddAttribute(240, "Value", EidosSymvasisIdProsAntigrafi);
            content.AddAttribute(241, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => EidosSymvasisIdProsAntigrafi = value));
            content.AddAttribute(242, "ValueExpression", (Expression<Func<int?>>)(() => EidosSymvasisIdProsAntigrafi));
            content.CloseComponent();
            content.CloseElement();
            content.OpenElement(244, "div");
            content.AddAttribute(245, "class", "form-group col-12");
            content.OpenComponent<EgButton>(246);
            content.AddAttribute(247, "OnClickButton", EventCallback.Factory.Create(this, () => OnInsertSelectedToSymvasiClick(true)));
            content.AddAttribute(248, "ButtonText", "Αντιγραφή Στοιχείων απο το Επιλεγμένο Είδος Σύμβασης");
            content.AddAttribute(249, "ButtonClass", "btn-primary mt-3");
            content.AddAttribute(250, "IconClass", "fa-regular fa-copy");
            // The copy button stays disabled until a source contract type is picked.
            content.AddAttribute(251, "Disabled", !EidosSymvasisIdProsAntigrafi.HasValue);
            content.CloseComponent();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();

        // Edit dialog: the item's own fields are shown read-only, and only the embedded history
        // list below them can change data.
        builder.OpenComponent<Modal>(253);
        builder.AddAttribute(254, "Title", "Επεξεργασία");
        builder.AddAttribute(255, "FixedWidth", "90%");
        builder.AddAttribute(256, "IsOpen", IsEditModalOpen);
        builder.AddAttribute(257, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnCloseModal));
        builder.AddAttribute(258, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(259, "div");
            content.AddAttribute(260, "class", "row mb-2");
            RenderReadOnlyInput(content, 261, "Κωδικός Έγκριτος Στοιχείου Μισθοδοσίας", SelectedDto.KodikosTaldevel);
            RenderReadOnlyInput(content, 270, "ΑΑ Στοιχείου Μισθοδοσίας", SelectedDto.AAEmfanisis);
            RenderReadOnlyInput(content, 279, "Συντομογραφία Στοιχείου Μισθοδοσίας", SelectedDto.Syntomografia);

            content.OpenElement(288, "div");
            content.AddAttribute(289, "class", "form-group col-md-3");
            content.AddMarkupContent(290, "<label>Περιγραφή Στοιχείου Μισθοδοσίας</label>");
            content.OpenElement(291, "div");
            content.AddAttribute(292, "class", "d-flex");
            content.OpenElement(293, "input");
            content.AddAttribute(294, "type", "text");
            content.AddAttribute(295, "value", SelectedDto.Onoma);
            content.AddAttribute(296, "class", "form-control rounded-left");
            content.AddAttribute(297, "disabled");
            content.CloseElement();
            // Opens the item's template page in a new tab, using the row's
            // StoicheioMisthodosiasProtypoId.
            content.OpenElement(299, "a");
            content.AddAttribute(300, "target", "_blank");
            content.AddAttribute(301, "href", $"/Diaxeirisi/StoicheioMisthodosiasProtypo/{SelectedDto.StoicheioMisthodosiasProtypoId}");
            content.AddAttribute(302, "class", " m-0 btn input-group-text btn-sm rounded-right");
            content.AddMarkupContent(303, "<i class=\"fas fa-external-link-alt\"></i>");
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();

            // Shows the group type's enum description instead of its number.
            RenderReadOnlyInput(content, 305, "Τύπος Ομάδας", EnumHelper.GetDescription<TyposOmadasStoicheiouMisthodosias>(SelectedDto.TyposOmadasStoicheiouMisthodosias));
            RenderReadOnlyInput(content, 314, "Κωδικός Έγκριτος Ομάδας", SelectedDto.OmadaKodikosTaldevel);
            RenderReadOnlyInput(content, 323, "ΑΑ Ομάδας", SelectedDto.OmadaKodikosEmfanisis);
            RenderReadOnlyInput(content, 332, "Περιγραφή Ομάδας", SelectedDto.OmadaOnoma);
            content.CloseElement();

            // The history list gets the lookup lists loaded at startup plus the selected row's id,
            // code and EpitrepetaiDiamorfosiAnaSymvasi flag.
            content.OpenComponent<StoicheiaMisthodosiasIstorikoList>(341);
            content.AddAttribute(342, "TypoiYpologismou", TypoiYpologismou);
            content.AddAttribute(343, "EapForeisKratiseon", EapForeisKratiseon);
            content.AddAttribute(344, "EapKodikoiApodoxon", EapKodikoiApodoxon);
            content.AddAttribute(345, "EidosSymvasisStoicheioMisthodosiasId", (int?)SelectedDto.Id);
            content.AddAttribute(346, "StoicheioMisthodosiasKodikosTaldevel", SelectedDto.KodikosTaldevel);
            content.AddAttribute(347, "EpitrepetaiDiamorfosiAnaSymvasi", SelectedDto.EpitrepetaiDiamorfosiAnaSymvasi);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // Visible exactly while IdToDelete has a value; cancelling clears it without deleting.
        builder.OpenComponent<ConfirmationDialog>(349);
        builder.AddAttribute(350, "OnConfirm", EventCallback.Factory.Create(this, DeleteEidosSymvasisStoicheioMisthodosias));
        builder.AddAttribute(351, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(352, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(353, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Στοιχείο;");
        builder.AddAttribute(354, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Draws a labelled, filterable combo inside its own region, so its inner numbers 0 to 12
    /// cannot collide with the caller's numbers.
    /// </summary>
    private void RenderFilterComboBox<TItem>(RenderTreeBuilder builder, int sequence, string columnClass, string label,
        IEnumerable<TItem>? data, string valueField, string textField, Func<int?, Task> onChanged)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        // No Value is bound, so the combo keeps its own shown choice, and every change is passed
        // to onChanged as an int? id.
        builder.OpenComponent<TelerikComboBox<TItem, int?>>(3);
        builder.AddAttribute(4, "Class", "w-100");
        builder.AddAttribute(5, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(6, "Data", data);
        builder.AddAttribute(7, "ValueField", valueField);
        builder.AddAttribute(8, "TextField", textField);
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<int?>(this, onChanged));
        builder.AddAttribute(10, "Placeholder", "Επιλογή...");
        builder.AddAttribute(11, "Filterable", true);
        builder.AddAttribute(12, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Draws a labelled text box that filters on propertyName inside its own region.
    /// </summary>
    private void RenderFilterInput(RenderTreeBuilder builder, int sequence, string columnClass, string label, string propertyName)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenElement(3, "input");
        builder.AddAttribute(4, "class", "form-control w-100");
        // The box is filled from the filter currently held in SubsetRequest, so after any
        // re-render it shows the filter that is actually applied.
        builder.AddAttribute(5, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, propertyName, true));
        // Uses the DOM change event, which fires when the edit is committed rather than on each
        // keystroke, then sends the text as a filter for propertyName.
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            async e => await OnFilterChanged(new PropertyFilter(propertyName, e?.Value?.ToString()!))));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds a plain bound column with just a field and a title, in its own region.
    /// </summary>
    private static void RenderGridColumn(RenderTreeBuilder builder, int sequence, string field, string title)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", field);
        builder.AddAttribute(2, "Title", title);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Draws a disabled, labelled text box showing value; the edit dialog uses it for every field
    /// that cannot be changed.
    /// </summary>
    private static void RenderReadOnlyInput(RenderTreeBuilder builder, int sequence, string label, object? value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group col-md-3");
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenElement(3, "input");
        builder.AddAttribute(4, "type", "text");
        builder.AddAttribute(5, "value", value);
        builder.AddAttribute(6, "class", "form-control");
        builder.AddAttribute(7, "disabled");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
