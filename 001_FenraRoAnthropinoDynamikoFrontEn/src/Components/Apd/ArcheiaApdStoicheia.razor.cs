/*
 * A Blazor component, built in C# without Razor markup, that lists the rows of one APD file in a
 * Telerik grid with inline editing, column filters, bulk delete and copy, and Excel export.
 * OnInitializedAsync sets the ApdArcheioId filter and the Eponimo sort, then loads the IKA lookups
 * that the editors later read. LoadSubset fetches each page through ApdArcheiaHttpService and
 * tells the parent through OnDataLoaded. Updates, deletes and copies each call the service, then
 * raise OnRecalculateSynola, and deletes and copies also reload the grid. Deleting a single row is
 * a two-step flow: the row's trash button stores a pending id, which makes a confirmation dialog
 * visible, and confirming that dialog runs the request and clears the id.
 */
using System.Runtime.CompilerServices;
using System.Data;
using System.Globalization;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using OrganogrammaFiltersControl = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;

/// <summary>
/// Only authenticated users can reach the component, and LayoutChooser supplies its layout. Paging,
/// sorting, filtering, selection and the grid reference come from BaseList, and this class fills
/// them in for flattened APD rows.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
public class ArcheiaApdStoicheia : BaseList<FlatternApdArcheioStoicheioDto> {
    /// <summary>
    /// When set, this becomes an ApdArcheioId filter at initialisation, so the grid holds only this
    /// file's rows. It also appears in the Excel file name; when it is null the name ends in
    /// "stoicheiaApd_".
    /// </summary>
    [Parameter]
    public int?              ApdArcheioId     { get; set; }
    /// <summary>
    /// Raised after each update, delete or copy request completes, so the parent can refresh its
    /// totals.
    /// </summary>
    [Parameter]
    public EventCallback     OnRecalculateSynola { get; set; }
    /// <summary>
    /// Raised after every page fetch in LoadSubset, once the new Subset is in place.
    /// </summary>
    [Parameter]
    public EventCallback     OnDataLoaded { get; set; }
    [Inject]
    public ApdArcheiaHttpService ArcheiaApdHttpService { get; set; }
    [Inject]
    public IkaHttpService      IkaHttpService { get; set; }
    [Inject]
    public IJSRuntime js { get; set; }
    [Inject]
    public IToaster toaster { get; set; }

    /// <summary>
    /// Controls only the visibility of the first ConfirmationDialog; cancelling that dialog sets it
    /// back to null.
    /// </summary>
    public int? IdToDelete { get; set; }

    /// <summary>
    /// Maps a KAD string to the IKA specialities allowed for it. Row KADParartimatos values are
    /// looked up here both to validate the KAD and to build the speciality dropdown. It is filled
    /// once in OnInitializedAsync.
    /// </summary>
    public Dictionary<string, List<IkaEidikotitaDto>> AllIkaEidikotites { get; set; } = new Dictionary<string, List<IkaEidikotitaDto>>();
    
    public List<Pair<string, string>> IkaEidikotitesList { get; set; }

    /// <summary>
    /// One list shared by the whole component, so it always reflects the row whose KAD was checked
    /// last. It is rebuilt when editing starts and whenever the KAD input loses focus, and it is
    /// empty when the KAD is unknown.
    /// </summary>
    public List<Pair<string, string>> EditingIkaEidikotitesList { get; set; } = new List<Pair<string, string>>();

    /// <summary>
    /// Passed to the organogramma filter control as its SelectedFilters.
    /// </summary>
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();
    public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }
    /// <summary>
    /// Dropdown items for the special-case combobox. The same list is used for every row, built
    /// once from IkaEidikesPeriptoseis.
    /// </summary>
    public List<Pair<string, string>> IkaEidikesPeriptoseisList { get; set; }
    /// <summary>
    /// Starts true and is two-way bound, so the filter control can report when its own setup has
    /// finished.
    /// </summary>
    public bool IsSettingUpOrganogrammaFilters { get; set; } = true;

    /// <summary>
    /// Bridges the grid's PageSize to the paging state. It reads the live SubsetRequest length and
    /// falls back to 10 when there is no request or its Length is null. It writes to
    /// SubsetRequest.Length when a request exists, otherwise to SelectedPageSize. For example,
    /// before any read a getter call returns 10, and choosing 25 stores 25 in SelectedPageSize.
    /// </summary>
    public int TmpSelectedPageSize {
        get {
            if (SubsetRequest?.Length != null) {
                return SubsetRequest.Length.Value;
            }

            return 10;
        }
        set {
            if (SubsetRequest != null) {
                SubsetRequest.Length = value;
            }
            else {
                SelectedPageSize = value;
            }
        }
    }

    /// <summary>
    /// True from OnBeforeExport until OnAfterExport runs.
    /// </summary>
    public bool IsExportingExcel { get; private set; }

    /// <summary>
    /// Opened by the toolbar's "copy for period" button, and closed by the modal's ModalClosed or
    /// after a copy completes.
    /// </summary>
    public bool IsCopyGiaDiastimaModalOpen { get; private set; }

    /// <summary>
    /// Bound to the two month pickers in the copy modal. They are sent only when copying for a
    /// period, and both are reset to DateTime.Now after each copy.
    /// </summary>
    public DateTime SelectedImerominiaApo { get; private set; }
    public DateTime SelectedImerominiaEos { get; private set; }

    /// <summary>
    /// Id of the row awaiting delete confirmation. While it has a value the second
    /// ConfirmationDialog is visible, and clearing it, by cancel or after deletion, hides the
    /// dialog.
    /// </summary>
    private int? apdArcheioStoicheioIdToDelete;

    /// <summary>
    /// Adds the file filter before anything else so that the first grid read is already scoped to
    /// this file. IsLoading stays true while the lookups load, which keeps the section hidden
    /// behind the loader.
    /// </summary>
    protected override async Task OnInitializedAsync() {
        if (ApdArcheioId != null) {
            InitialFilters.Add(new PropertyFilter("ApdArcheioId", ApdArcheioId.ToString()));
        }

        IsLoading = true;

        // The default sort is by Eponimo; the second argument is passed to PropertySort unchanged.
        InitialSorts = new List<PropertySort> {
            new PropertySort("Eponimo", false)
        };
        
        // Special cases come from the cached call, and BuildDropDownList turns them into
        // Kodikos/description pairs for the combobox.
        IkaEidikesPeriptoseis = await IkaHttpService.GetIkaEidikesPeriptoseisCached();
        IkaEidikesPeriptoseisList = BuildDropDownList(IkaEidikesPeriptoseis);

        // get all ika kodikoi
        var ikaEidikotites = await IkaHttpService.GetIkaEidikotites(new IkaEidikotitaRequestDto());

        // Copies each KAD entry into the component's dictionary. A key that appears again
        // overwrites the earlier list.
        foreach (var kvp in ikaEidikotites.IkaEidikotites) {
            AllIkaEidikotites[kvp.Key] = kvp.Value;
        }

        // Clearing the flag un-hides the section and hides the EgLoader.
        IsLoading = false;
    }

    /// <summary>
    /// Selection is reset before the fetch so that bulk delete and copy never act on rows from the
    /// previous page or filter. OnDataLoaded fires only after Subset holds the new page.
    /// </summary>
    public override async Task LoadSubset() {
        // get data from grid subset request
        SelectedItems = new List<FlatternApdArcheioStoicheioDto>();
        Subset        = await ArcheiaApdHttpService.GetSubsetFlatternApdArcheioStoicheia(SubsetRequest);
        
        await OnDataLoaded.InvokeAsync();
    }

    /// <summary>
    /// The grid passes the edited flattened row. Only the APD entry fields are mapped into
    /// ApdArcheioStoicheioDto, with Id taken from ApdArcheioStoicheioId; the employee's personal
    /// fields, which are non-editable columns, are not sent.
    /// </summary>
    public async Task OnUpdate(GridCommandEventArgs args) {
        var updatedItem = (FlatternApdArcheioStoicheioDto)args.Item;

        var apdDto = new ApdArcheioStoicheioDto {
                                                    Id = updatedItem.ApdArcheioStoicheioId,
                                                    ArithmosParartimatos = updatedItem.ArithmosParartimatos,
                                                    KADParartimatos = updatedItem.KADParartimatos,
                                                    PliresOrario = updatedItem.PliresOrario,
                                                    ApasxoliteOlesTisErgasimes = updatedItem.ApasxoliteOlesTisErgasimes,
                                                    PlithosKiriakonPouErgastike = updatedItem.PlithosKiriakonPouErgastike,
                                                    IkaPaketoKalypsisId = updatedItem.IkaPaketoKalypsisId,
                                                    IkaPaketoKalypsisKodikos = updatedItem.IkaPaketoKalypsisKodikos,
                                                    IkaEidikotitaKodikos = updatedItem.IkaEidikotitaKodikos,
                                                    IkaEidikiPeriptosiKodikos = updatedItem.IkaEidikiPeriptosiKodikos,
                                                    Minas = updatedItem.Minas,
                                                    Etos = updatedItem.Etos,
                                                    HmerominiaApo = updatedItem.HmerominiaApo,
                                                    HmerominiaEos = updatedItem.HmerominiaEos,
                                                    TiposApodoxon = updatedItem.TiposApodoxon,
                                                    HmeresAsfalisis = updatedItem.HmeresAsfalisis,
                                                    Hmeromisthio = updatedItem.Hmeromisthio,
                                                    Apodoxes = updatedItem.Apodoxes,
                                                    KratisisErgazomenou = updatedItem.KratisisErgazomenou,
                                                    EisforesErgodoti = updatedItem.EisforesErgodoti,
                                                    PosoEpidotisisAsfalismenou = updatedItem.PosoEpidotisisAsfalismenou,
                                                    EpidotisiErgodotiPososto = updatedItem.EpidotisiErgodotiPososto,
                                                    EpidotishErgodotiPoso = updatedItem.EpidotishErgodotiPoso,
                                                    KatabliteesEisfores = updatedItem.KatabliteesEisfores,
                                                    ApdArcheioErgazomenosId = updatedItem.ApdArcheioErgazomenosId
                                                };

        // The update finishes before the parent is asked to recalculate, so the totals read the
        // saved values.
        await ArcheiaApdHttpService.UpdateApdArcheioStoicheio(apdDto);

        await OnRecalculateSynola.InvokeAsync();
    }

    /// <summary>
    /// Receives the package search result as a dictionary; both the "PaketoKalypsisId" and
    /// "Kodikos" keys must be present. A numeric id sets both the id and the code. Any value that
    /// does not parse, for example an empty string after clearing, sets the id to null and the code
    /// to "".
    /// </summary>
    public void OnPaketoKalypsisChanged(FlatternApdArcheioStoicheioDto item, Dictionary<string, string> dict) {
        if (int.TryParse(dict["PaketoKalypsisId"], out var id)) {
            item.IkaPaketoKalypsisId = id;
            item.IkaPaketoKalypsisKodikos = dict["Kodikos"];
        }
        else {
            item.IkaPaketoKalypsisId = null;
            item.IkaPaketoKalypsisKodikos = "";
        }

        // Re-renders so that the edited row shows the new package code straight away.
        StateHasChanged();
    }

    /// <summary>
    /// Stores only the id. The confirmation dialog, shown because the id now has a value, decides
    /// which delete path runs.
    /// </summary>
    public void AskDeleteApdEggrafi(FlatternApdArcheioStoicheioDto dto) {
        apdArcheioStoicheioIdToDelete = dto.ApdArcheioStoicheioId;
    }

    /// <summary>
    /// "Confirm extra" path: sends the pending row with DeleteOlonTonErgazomeno = true. It does
    /// nothing if no id is pending.
    /// </summary>
    public async Task DeleteApdErgazomenoMeTisEggrafes() {
        if (apdArcheioStoicheioIdToDelete.HasValue) {
            var requestDto = new DeleteErgazomenoiApdRequest {
                                                                 DeleteOlonTonErgazomeno = true,
                                                                 StoicheiaApdIds = new List<int>() {apdArcheioStoicheioIdToDelete.Value},
                                                             };

            await DeleteEggrafi(requestDto);
        }
    }

    /// <summary>
    /// Plain confirm path: sends only the pending row id, leaving DeleteOlonTonErgazomeno at its
    /// default.
    /// </summary>
    public async Task DeleteApdEggrafi() {
        if (apdArcheioStoicheioIdToDelete.HasValue) {
            var requestDto = new DeleteErgazomenoiApdRequest {
                                                                 StoicheiaApdIds = new List<int>() {apdArcheioStoicheioIdToDelete.Value},
                                                             };

            await DeleteEggrafi(requestDto);
        }
    }

    /// <summary>
    /// Shared by every delete path. The steps run in order: server delete, parent total
    /// recalculation, clearing the pending id (which hides the dialog), then a grid reload.
    /// </summary>
    private async Task DeleteEggrafi(DeleteErgazomenoiApdRequest request) {
        await ArcheiaApdHttpService.DeleteApdArcheioStoicheio(request);

        await OnRecalculateSynola.InvokeAsync();

        apdArcheioStoicheioIdToDelete = null;

        ReloadGridData();
    }

    /// <summary>
    /// Deletes every selected row in one request. An empty selection sends nothing, and it goes
    /// through the same DeleteEggrafi path, so the pending single-row id is also cleared.
    /// </summary>
    public async Task OnDeleteSelectedItemsClicked() {
        var selectedStoicheiaApdIds = SelectedItems.Select(s => s.ApdArcheioStoicheioId).ToList();

        if (selectedStoicheiaApdIds.Count > 0) {
            var requestDto = new DeleteErgazomenoiApdRequest {
                                                                 StoicheiaApdIds = selectedStoicheiaApdIds,
                                                             };

            await DeleteEggrafi(requestDto);
        }
    }

    /// <summary>
    /// Copies the selected rows in one request. With giaDiastima false, the request carries only
    /// the ids. With true, it also carries the start and end dates from the modal pickers.
    /// </summary>
    public async Task OnCopySelectedItemsClicked(bool giaDiastima) {
        var selectedStoicheiaApdIds = SelectedItems.Select(s => s.ApdArcheioStoicheioId).ToList();
        var requestDto = new CopyEggrafiApdRequestDto() { EggrafesIds = selectedStoicheiaApdIds };

        if (giaDiastima) {
            requestDto.ImerominiaApo = SelectedImerominiaApo;
            requestDto.ImerominiaEos = SelectedImerominiaEos;
        }

        // The toolbar shows the copy buttons only while at least one row is selected, so the id
        // list is normally non-empty here.
        await ArcheiaApdHttpService.CopySelectedStoicheia(requestDto);

        await OnRecalculateSynola.InvokeAsync();

        // After the copy the grid reloads and the modal closes. Both pickers are reset to the
        // current time, so the next opening does not reuse the previous period.
        ReloadGridData();
        IsCopyGiaDiastimaModalOpen = false;
        SelectedImerominiaApo = DateTime.Now;
        SelectedImerominiaEos = DateTime.Now;
    }

    /// <summary>
    /// Keeps only the month and year of the picked date and drops the day. Picking the 15th of
    /// March in some year sets Minas to 3 and Etos to that year.
    /// </summary>
    public void OnPeriodosChanged(DateTime date, FlatternApdArcheioStoicheioDto editItem) {
        editItem.Minas = date.Month;
        editItem.Etos  = date.Year;

        StateHasChanged();
    }

    /// <summary>
    /// Turns any sequence of lookup objects into key/text pairs, resolved through dynamic binding.
    /// Each item must expose Kodikos and Perigrafi, or the call fails at runtime. A null list
    /// returns null instead of an empty list.
    /// </summary>
    public List<Pair<string, string>> BuildDropDownList(IEnumerable<object> list) {
        // pattern to detect multiple consecutive spaces
        var regex = new Regex("[ ]{2,}");

        // Key is Kodikos, and the text is "Kodikos - Perigrafi" with every run of two or more
        // spaces collapsed to one. For example, code "12" with description "A   B" gives the pair
        // ("12", "12 - A B").
        return list?.Select((dynamic ie) => new Pair<string, string>(ie.Kodikos, string.Format("{0} - {1}", ie.Kodikos, regex.Replace(ie.Perigrafi, " "))))
                    .ToList();
    }

    #region grid functions

    /// <summary>
    /// Sets the export flag, then fetches the rest of the data. Clone receives Subset.TotalLength,
    /// the full row count of the current result, so a single request is sized for all pages rather
    /// than the visible one.
    /// </summary>
    private async Task OnBeforeExport(GridBeforeExcelExportEventArgs args) {
        IsExportingExcel = true;

        // get the rest of the data
        SubsetRequest subsetRequest = SubsetRequest.Clone(Subset.TotalLength);

        var subset = await ArcheiaApdHttpService.GetSubsetFlatternApdArcheioStoicheia(subsetRequest);

        // The fetched rows replace the grid's own data for the export, or null if no subset came
        // back.
        args.Data = subset?.Data;
    }

    /// <summary>
    /// Only resets the export flag; the completed task just satisfies the async signature.
    /// </summary>
    private async Task OnAfterExport(GridAfterExcelExportEventArgs args) {
        IsExportingExcel = false;

        await Task.CompletedTask;
    }

    /// <summary>
    /// Runs when the Edit command is clicked, so the KAD check and the speciality list are ready
    /// before the row's editors render.
    /// </summary>
    private void OnEditRowClicked(GridCommandEventArgs gridCommandEventArgs) {
        var item = gridCommandEventArgs.Item as FlatternApdArcheioStoicheioDto;
        
        CheckIfKADValidAndBuildEidikotitesList(item);
    }

    #endregion

    // build filtered list of ika eidikotites from KAD
    private void _buildFilteredIkaEidikotitesList(FlatternApdArcheioStoicheioDto item) {
        // Looks up the row's KAD. A known KAD yields its specialities as dropdown pairs, and an
        // unknown one yields an empty list, so the speciality combobox then offers nothing.
        if (AllIkaEidikotites.TryGetValue(item.KADParartimatos, out var kodikos)) {
            EditingIkaEidikotitesList = BuildDropDownList(kodikos);
        }
        else {
            EditingIkaEidikotitesList = new List<Pair<string, string>>();
        }
    }

    // build dropdown list of ika eidikotites and set KAD validity flag
    private void CheckIfKADValidAndBuildEidikotitesList(FlatternApdArcheioStoicheioDto item) {
        // An unknown KAD sets IsKadValid to false, which makes RenderKadEditor show its red hint,
        // and raises an error toast. A known KAD clears the flag.
        if (!AllIkaEidikotites.ContainsKey(item.KADParartimatos)) {
            item.IsKadValid = false;
            toaster.Error("O K.A.Δ δεν είναι Έγκυρος", "Σφάλμα");
        }
        else {
            item.IsKadValid = true;
        }

        // Runs whatever the validity result, so the shared list never keeps the previous row's
        // specialities.
        _buildFilteredIkaEidikotitesList(item);
    }

    private Task DeleteRow() {
        return Task.CompletedTask;
    }

    #region rendering

    /// <summary>
    /// Builds the page in this order: loader, then a section holding the filter card and the grid
    /// card, then two confirmation dialogs and the copy modal. Sequence numbers are fixed per
    /// source position and never reused, and the helper methods below reserve their own ranges so
    /// the diffing stays stable.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(3, "section");
        // While loading, the whole section gets d-none, and only the EgLoader above is visible.
        builder.AddAttribute(4, "class", IsLoading ? "d-none" : "");

        // filters card
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        // Static header markup with no bound values, so it is added as a single markup frame.
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-8");
        // Organisation filters. Single filter changes go to OnFilterChanged and batch changes to
        // OnFiltersChanged; the position filter is hidden and the employee filter is shown.
        builder.OpenComponent<OrganogrammaFiltersControl>(14);
        builder.AddAttribute(15, "Class", "row");
        builder.AddAttribute(16, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnFilterChanged));
        builder.AddAttribute(17, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnFiltersChanged));
        builder.AddAttribute(18, "SelectedFilters", OrganogrammaFilters);
        builder.AddAttribute(19, "IsTheseisVisible", false);
        builder.AddAttribute(20, "IsErgazomenoiVisible", true);
        builder.AddAttribute(21, "IsSettingUpComponent", IsSettingUpOrganogrammaFilters);
        // Two-way binding for the control's setup state.
        builder.AddAttribute(22, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, (bool value) => IsSettingUpOrganogrammaFilters = value));
        builder.CloseComponent();
        builder.CloseElement();
        // Each AddFilterInput call uses sequences n to n+6, so calls are spaced 8 apart: AFM takes
        // 24–30, and AMKA starts at 32.
        AddFilterInput(builder, 24, "ΑΦΜ", "afm");
        AddFilterInput(builder, 32, "AMKA", "amka");
        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "row");
        // Second row of free-text filters. The last argument is the row property name that the
        // filter applies to.
        AddFilterInput(builder, 42, "Τύπος Αποδοχών", "TiposApodoxon");
        AddFilterInput(builder, 50, "ΚΑΔ", "KADParartimatos");
        AddFilterInput(builder, 58, "ΚΠΚ", "IkaPaketoKalypsisKodikos");
        AddFilterInput(builder, 66, "Κωδικός Ειδικότητας", "IkaEidikotitaKodikos");
        AddFilterInput(builder, 74, "Ειδική Περίπτωση", "IkaEidikiPeriptosiKodikos");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // grid card
        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "card my-0");
        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "card-body");
        // Inline-edit, multi-select, pageable grid. Reads go through the inherited ReadItems, and
        // saves go through OnUpdate.
        builder.OpenComponent<TelerikGrid<FlatternApdArcheioStoicheioDto>>(86);
        builder.AddAttribute(87, "EnableLoaderContainer", false);
        builder.AddAttribute(88, "Pageable", true);
        builder.AddAttribute(89, "Sortable", true);
        builder.AddAttribute(90, "Resizable", true);
        builder.AddAttribute(91, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(92, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(93, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdate));
        builder.AddAttribute(94, "SelectionMode", GridSelectionMode.Multiple);
        // PageSize and Page are two-way bound: size through TmpSelectedPageSize and page through
        // CurrentPage.
        builder.AddAttribute(95, "PageSize", TmpSelectedPageSize);
        builder.AddAttribute(96, "PageSizeChanged", EventCallback.Factory.Create<int>(this, (int value) => TmpSelectedPageSize = value));
        builder.AddAttribute(97, "Page", CurrentPage);
        builder.AddAttribute(98, "PageChanged", EventCallback.Factory.Create<int>(this, (int value) => CurrentPage = value));
        builder.AddAttribute(99, "SelectedItems", SelectedItems);
        // The grid's selection replaces SelectedItems, which the toolbar and the bulk actions
        // read.
        builder.AddAttribute(100, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<FlatternApdArcheioStoicheioDto>>(this, (IEnumerable<FlatternApdArcheioStoicheioDto> items) => SelectedItems = items));
        // Child content is supplied as method-group RenderFragments. Each method uses its own
        // sequence range (102–104, 106–126, 129–133, 135–515), which is why the numbers here jump.
        builder.AddAttribute(101, "GridSettings", (RenderFragment)RenderGridSettings);
        builder.AddAttribute(105, "GridToolBarTemplate", (RenderFragment)RenderGridToolBar);
        builder.AddAttribute(128, "GridExport", (RenderFragment)RenderGridExport);
        builder.AddAttribute(134, "GridColumns", (RenderFragment)RenderGridColumns);
        // Keeps the grid instance in the inherited Grid property.
        builder.AddComponentReferenceCapture(539, grid => Grid = (TelerikGrid<FlatternApdArcheioStoicheioDto>)grid);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        // Shown only while IdToDelete has a value; cancelling clears it.
        builder.OpenComponent<ConfirmationDialog>(541);
        builder.AddAttribute(542, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        builder.AddAttribute(543, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(544, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
        builder.AddAttribute(545, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το αρχείο ΑΠΔ;");
        builder.AddAttribute(546, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        // Row-delete dialog, visible while a row id is pending. Its two confirm buttons delete
        // just that entry or every entry of that employee.
        builder.OpenComponent<ConfirmationDialog>(548);
        builder.AddAttribute(549, "Visible", apdArcheioStoicheioIdToDelete.HasValue);
        builder.AddAttribute(550, "OnConfirm", EventCallback.Factory.Create(this, DeleteApdEggrafi));
        builder.AddAttribute(551, "OnConfirmExtra", EventCallback.Factory.Create(this, DeleteApdErgazomenoMeTisEggrafes));
        builder.AddAttribute(552, "OnCancel", EventCallback.Factory.Create(this, () => apdArcheioStoicheioIdToDelete = null));
        builder.AddAttribute(553, "ConfirmExtraButtonText", "Επιβεβαίωση Διαγραφής όλων των Εγγραφών του Εργαζομένου");
        builder.AddAttribute(554, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την εγγραφή του Αρχείου ΑΠΔ;");
        builder.AddAttribute(555, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        // Copy-for-period modal. Closing it only resets the open flag and leaves the picked dates
        // as they are.
        builder.OpenComponent<Modal>(557);
        builder.AddAttribute(558, "FixedWidth", "50%");
        builder.AddAttribute(559, "Title", "Αντιγραφή Επιλεγμένης Εγγραφής για Διάστημα");
        builder.AddAttribute(560, "IsOpen", IsCopyGiaDiastimaModalOpen);
        builder.AddAttribute(561, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsCopyGiaDiastimaModalOpen = false));
        builder.AddAttribute(562, "ChildContent", (RenderFragment)RenderCopyModalContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits a labelled text input that is not bound to a field. On change it sends a
    /// PropertyFilter with the given property name and the raw input text. It uses sequences
    /// sequence to sequence+6, so callers must leave a gap of at least 7.
    /// </summary>
    private void AddFilterInput(RenderTreeBuilder builder, int sequence, string label, string property) {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "form-group col-2");
        builder.AddMarkupContent(sequence + 2, $"<label>{label}</label>");
        builder.OpenElement(sequence + 3, "input");
        builder.AddAttribute(sequence + 4, "class", "form-control");
        builder.AddAttribute(sequence + 5, "type", "text");
        // The null-conditional chain turns a missing event value into a null filter value.
        builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => OnFilterChanged(new PropertyFilter(property, e?.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Pager with a numeric page input and the inherited PageSizes as choices.
    /// </summary>
    private void RenderGridSettings(RenderTreeBuilder builder) {
        builder.OpenComponent<GridPagerSettings>(102);
        builder.AddAttribute(103, "InputType", PagerInputType.Input);
        builder.AddAttribute(104, "PageSizes", PageSizes);
        builder.CloseComponent();
    }

    private void RenderGridToolBar(RenderTreeBuilder builder) {
        // Selection-based buttons are rendered only when something is selected. The Excel button
        // below is always rendered.
        if (SelectedItems.Count() > 0) {
            builder.OpenComponent<GridCommandButton>(106);
            builder.AddAttribute(107, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteSelectedItemsClicked));
            builder.AddAttribute(108, "Icon", FontIcon.Trash);
            builder.AddAttribute(109, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "Διαγραφή Επιλεγμένων")));
            builder.CloseComponent();

            builder.OpenComponent<GridCommandButton>(112);
            // Copies without dates, so the request carries only the selected ids.
            builder.AddAttribute(113, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, () => OnCopySelectedItemsClicked(false)));
            builder.AddAttribute(114, "Icon", FontIcon.Copy);
            builder.AddAttribute(115, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "Αντιγραφή Επιλεγμένων")));
            builder.CloseComponent();

            builder.OpenComponent<GridCommandButton>(118);
            // Only opens the modal; the copy itself starts from the modal's button.
            builder.AddAttribute(119, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, () => IsCopyGiaDiastimaModalOpen = true));
            builder.AddAttribute(120, "Icon", FontIcon.Copy);
            builder.AddAttribute(121, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "Αντιγραφή Επιλεγμένων για Διάστημα")));
            builder.CloseComponent();
        }

        // Uses the grid's built-in ExcelExport command, which triggers the OnBeforeExport and
        // OnAfterExport handlers in RenderGridExport.
        builder.OpenComponent<GridCommandButton>(123);
        builder.AddAttribute(124, "Command", "ExcelExport");
        builder.AddAttribute(125, "Icon", FontIcon.FileExcel);
        builder.AddAttribute(126, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Excel")));
        builder.CloseComponent();
    }

    /// <summary>
    /// AllPages is true, and OnBeforeExport swaps in the full result set so the file is not limited
    /// to the current page.
    /// </summary>
    private void RenderGridExport(RenderTreeBuilder builder) {
        builder.OpenComponent<GridExcelExport>(129);
        builder.AddAttribute(130, "FileName", $"stoicheiaApd_{ApdArcheioId}");
        builder.AddAttribute(131, "AllPages", true);
        builder.AddAttribute(132, "OnBeforeExport", EventCallback.Factory.Create<GridBeforeExcelExportEventArgs>(this, OnBeforeExport));
        builder.AddAttribute(133, "OnAfterExport", EventCallback.Factory.Create<GridAfterExcelExportEventArgs>(this, OnAfterExport));
        builder.CloseComponent();
    }

    /// <summary>
    /// Declares the columns in display order. OpenGridColumn leaves each column component open, so
    /// every column must end with CloseComponent after its extra attributes. Each column's
    /// attribute sequences start above the range used by OpenGridColumn.
    /// </summary>
    private void RenderGridColumns(RenderTreeBuilder builder) {
        builder.OpenComponent<GridCheckboxColumn>(135);
        // Header select-all is off, so rows are selected one by one.
        builder.AddAttribute(136, "SelectAll", false);
        builder.AddAttribute(137, "Width", "70px");
        builder.CloseComponent();

        OpenGridColumn(builder, 139, "ArithmosParartimatos", "Αρ. Παραρτ.", "130px");
        builder.AddAttribute(143, "Editable", false);
        builder.CloseComponent();

        // Bound to Minas but shows and edits month and year together through the period templates.
        OpenGridColumn(builder, 145, "Minas", "Περίοδος", "180px");
        builder.AddAttribute(150, "Template", (RenderFragment<object>)RenderPeriodosTemplate);
        builder.AddAttribute(151, "EditorTemplate", (RenderFragment<object>)RenderPeriodosEditor);
        builder.CloseComponent();

        OpenGridColumn(builder, 162, "ArithmosMitroouAsfalismenou", "ΑΜΑ", "130px");
        builder.AddAttribute(166, "Editable", false);
        builder.CloseComponent();

        OpenGridColumn(builder, 168, "Afm", "ΑΦΜ", "120px");
        builder.AddAttribute(172, "Editable", false);
        builder.CloseComponent();

        OpenGridColumn(builder, 174, "Amka", "AMKA", "120px");
        builder.AddAttribute(178, "Editable", false);
        builder.CloseComponent();

        // Shows the surname as a navigation link to the employee instead of plain text.
        OpenGridColumn(builder, 180, "Eponimo", "Επώνυμο", "180px");
        builder.AddAttribute(184, "Editable", false);
        builder.AddAttribute(185, "Template", (RenderFragment<object>)RenderEponimoTemplate);
        builder.CloseComponent();

        OpenGridColumn(builder, 191, "Onoma", "Όνομα", "150px");
        builder.AddAttribute(195, "Editable", false);
        builder.CloseComponent();

        OpenGridColumn(builder, 197, "OnomaPatros", "Όνομα Πατρός", "150px");
        builder.AddAttribute(201, "Editable", false);
        builder.CloseComponent();

        OpenGridColumn(builder, 203, "OnomaMitros", "Όνομα Μητρός", "150px");
        builder.AddAttribute(207, "Editable", false);
        builder.CloseComponent();

        OpenGridColumn(builder, 209, "Hmerominiagenisis", "Ημ. Γέννησης", "130px");
        builder.AddAttribute(213, "Editable", false);
        builder.AddAttribute(214, "Template", DateTemplate(item => item.Hmerominiagenisis));
        builder.CloseComponent();

        OpenGridColumn(builder, 217, "PliresOrario", "Πλήρες Ωράριο", "160px");
        builder.AddAttribute(222, "Template", CheckTemplate(item => item.PliresOrario));
        builder.CloseComponent();

        OpenGridColumn(builder, 226, "ApasxoliteOlesTisErgasimes", "Όλες Εργάσιμες", "160px");
        builder.AddAttribute(231, "Template", CheckTemplate(item => item.ApasxoliteOlesTisErgasimes));
        builder.CloseComponent();

        // Has no display template, so the grid shows the raw number; only editing is customised.
        OpenGridColumn(builder, 235, "PlithosKiriakonPouErgastike", "Εργάσιμες Κυριακές (που εργάστηκε)", "160px");
        builder.AddAttribute(241, "EditorTemplate", (RenderFragment<object>)RenderKiriakesEditor);
        builder.CloseComponent();

        // The KAD editor validates on blur and refreshes the speciality list used by the next
        // column.
        OpenGridColumn(builder, 246, "KADParartimatos", "Κ.Α.Δ.", "130px");
        builder.AddAttribute(250, "Editable", true);
        builder.AddAttribute(252, "EditorTemplate", (RenderFragment<object>)RenderKadEditor);
        builder.CloseComponent();

        // Its dropdown offers only the specialities of the row's current KAD, taken from
        // EditingIkaEidikotitesList.
        OpenGridColumn(builder, 260, "IkaEidikotitaKodikos", "Κωδικός Ειδικότητας", "200px");
        builder.AddAttribute(264, "Editable", true);
        builder.AddAttribute(266, "EditorTemplate", (RenderFragment<object>)RenderEidikotitaEditor);
        builder.CloseComponent();

        OpenGridColumn(builder, 283, "IkaEidikiPeriptosiKodikos", "Ειδική Περίπτωση", "200px");
        builder.AddAttribute(287, "Editable", true);
        builder.AddAttribute(289, "EditorTemplate", (RenderFragment<object>)RenderEidikiPeriptosiEditor);
        builder.CloseComponent();

        // Editing goes through the package search component, which sets both the id and the code.
        OpenGridColumn(builder, 306, "IkaPaketoKalypsisKodikos", "Κ.Π.Κ", "170px");
        builder.AddAttribute(310, "Editable", true);
        builder.AddAttribute(312, "EditorTemplate", (RenderFragment<object>)RenderPaketoKalypsisEditor);
        builder.CloseComponent();

        OpenGridColumn(builder, 318, "HmerominiaApo", "Ημ. Από", "120px");
        builder.AddAttribute(323, "Template", DateTemplate(item => item.HmerominiaApo));
        builder.CloseComponent();

        OpenGridColumn(builder, 325, "HmerominiaEos", "Ημ. Έως", "120px");
        builder.AddAttribute(330, "Template", DateTemplate(item => item.HmerominiaEos));
        builder.CloseComponent();

        OpenGridColumn(builder, 332, "TiposApodoxon", "Τύπος Αποδοχών", "200px");
        builder.CloseComponent();

        OpenGridColumn(builder, 337, "HmeresAsfalisis", "Ημ. Ασφάλισης", "130px");
        builder.CloseComponent();

        OpenGridColumn(builder, 342, "Hmeromisthio", "Ημερομίσθιο", "130px");
        builder.AddAttribute(346, "Editable", true);
        builder.AddAttribute(347, "Template", CurrencyTemplate(item => item.Hmeromisthio));
        builder.AddAttribute(348, "EditorTemplate", DecimalEditor(item => item.Hmeromisthio, (item, value) => item.Hmeromisthio = value));
        builder.CloseComponent();

        // Currency columns share one pattern: el-GR display, an invariant-culture numeric editor,
        // and a footer sum over the loaded rows.
        OpenGridColumn(builder, 359, "Apodoxes", "Αποδοχές", "130px");
        builder.AddAttribute(363, "Editable", true);
        builder.AddAttribute(364, "Template", CurrencyTemplate(item => item.Apodoxes));
        builder.AddAttribute(365, "EditorTemplate", DecimalEditor(item => item.Apodoxes, (item, value) => item.Apodoxes = value));
        builder.AddAttribute(366, "FooterTemplate", SumFooter(item => item.Apodoxes));
        builder.CloseComponent();

        OpenGridColumn(builder, 381, "KratisisErgazomenou", "Κρατήσεις", "120px");
        builder.AddAttribute(385, "Editable", true);
        builder.AddAttribute(386, "Template", CurrencyTemplate(item => item.KratisisErgazomenou));
        builder.AddAttribute(387, "EditorTemplate", DecimalEditor(item => item.KratisisErgazomenou, (item, value) => item.KratisisErgazomenou = value));
        builder.AddAttribute(388, "FooterTemplate", SumFooter(item => item.KratisisErgazomenou));
        builder.CloseComponent();

        OpenGridColumn(builder, 403, "EisforesErgodoti", "Εργοδοτική", "130px");
        builder.AddAttribute(407, "Editable", true);
        builder.AddAttribute(408, "Template", CurrencyTemplate(item => item.EisforesErgodoti));
        builder.AddAttribute(409, "EditorTemplate", DecimalEditor(item => item.EisforesErgodoti, (item, value) => item.EisforesErgodoti = value));
        builder.AddAttribute(410, "FooterTemplate", SumFooter(item => item.EisforesErgodoti));
        builder.CloseComponent();

        OpenGridColumn(builder, 425, "PosoEpidotisisAsfalismenou", "Επιδότηση Ασφ.", "160px");
        builder.AddAttribute(429, "Editable", true);
        builder.AddAttribute(430, "Template", CurrencyTemplate(item => item.PosoEpidotisisAsfalismenou));
        builder.AddAttribute(431, "EditorTemplate", DecimalEditor(item => item.PosoEpidotisisAsfalismenou, (item, value) => item.PosoEpidotisisAsfalismenou = value));
        builder.AddAttribute(432, "FooterTemplate", SumFooter(item => item.PosoEpidotisisAsfalismenou));
        builder.CloseComponent();

        OpenGridColumn(builder, 447, "EpidotisiErgodotiPososto", "% Επιδότησης Εργ.", "160px");
        builder.AddAttribute(451, "Editable", true);
        builder.AddAttribute(452, "Template", (RenderFragment<object>)RenderPosostoTemplate);
        builder.AddAttribute(453, "EditorTemplate", (RenderFragment<object>)RenderPosostoEditor);
        builder.CloseComponent();

        OpenGridColumn(builder, 467, "EpidotishErgodotiPoso", "Επιδότηση Εργ.", "160px");
        builder.AddAttribute(471, "Editable", true);
        builder.AddAttribute(472, "Template", CurrencyTemplate(item => item.EpidotishErgodotiPoso));
        builder.AddAttribute(473, "EditorTemplate", DecimalEditor(item => item.EpidotishErgodotiPoso, (item, value) => item.EpidotishErgodotiPoso = value));
        builder.AddAttribute(474, "FooterTemplate", SumFooter(item => item.EpidotishErgodotiPoso));
        builder.CloseComponent();

        // Not editable, and its editor is also rendered disabled.
        OpenGridColumn(builder, 489, "KatabliteesEisfores", "Καταβλητές Εισφορές", "200px");
        builder.AddAttribute(493, "Editable", false);
        builder.AddAttribute(494, "Template", CurrencyTemplate(item => item.KatabliteesEisfores));
        builder.AddAttribute(495, "EditorTemplate", DecimalEditor(item => item.KatabliteesEisfores, (item, value) => item.KatabliteesEisfores = value, true));
        builder.AddAttribute(496, "FooterTemplate", SumFooter(item => item.KatabliteesEisfores));
        builder.CloseComponent();

        // Command column, locked so it stays in view while scrolling horizontally.
        builder.OpenComponent<GridCommandColumn>(512);
        builder.AddAttribute(513, "Width", "150px");
        builder.AddAttribute(514, "Locked", true);
        builder.AddAttribute(515, "ChildContent", (RenderFragment<object>)RenderCommandButtons);
        builder.CloseComponent();
    }

    /// <summary>
    /// Opens a GridColumn and sets Field, Title and Width at sequence to sequence+3, but does not
    /// close it. The caller adds more attributes and must then call CloseComponent.
    /// </summary>
    private static void OpenGridColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width) {
        builder.OpenComponent<GridColumn>(sequence);
        builder.AddAttribute(sequence + 1, "Field", field);
        builder.AddAttribute(sequence + 2, "Title", title);
        builder.AddAttribute(sequence + 3, "Width", width);
    }

    /// <summary>
    /// Shows the month name from DateTimeHelper, followed by a space and the year.
    /// </summary>
    private static RenderFragment RenderPeriodosTemplate(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.AddContent(0, DateTimeHelper.GetMonthName(item.Minas));
        builder.AddContent(1, " ");
        builder.AddContent(2, item.Etos);
    };

    /// <summary>
    /// Edits the period with a month-level date picker. The value is rebuilt from Etos and Minas on
    /// day 1, so Minas must be 1–12 and Etos a valid year, or the DateTime constructor throws.
    /// </summary>
    private RenderFragment RenderPeriodosEditor(object context) => builder => {
        var item       = context as FlatternApdArcheioStoicheioDto;
        var imerominia = new DateTime(item.Etos, item.Minas, 1);

        builder.OpenComponent<TelerikDatePicker<DateTime>>(0);
        builder.AddAttribute(1, "Class", "form-control");
        builder.AddAttribute(2, "BottomView", CalendarView.Year);
        builder.AddAttribute(3, "Format", "MMM yyyy");
        builder.AddAttribute(4, "Value", imerominia);
        builder.AddAttribute(5, "ValueExpression", (Expression<Func<DateTime>>)(() => imerominia));
        // The picked date goes to OnPeriodosChanged, which keeps only its month and year.
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime date) => OnPeriodosChanged(date, item)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Links to the employee by ErgazomenosId, with the surname as the text.
    /// </summary>
    private static RenderFragment RenderEponimoTemplate(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenComponent<ErgazomenosNavigation>(0);
        builder.AddAttribute(1, "ErgazomenosId", item.ErgazomenosId);
        builder.AddAttribute(2, "Text", item.Eponimo);
        builder.AddAttribute(3, "IsMisthodosia", true);
        builder.CloseComponent();
    };

    /// <summary>
    /// Formats a nullable date as dd/MM/yyyy and shows an empty cell when it has no value.
    /// </summary>
    private static RenderFragment<object> DateTemplate(Func<FlatternApdArcheioStoicheioDto, DateTime?> selector) => context => builder => {
        var date = selector(context as FlatternApdArcheioStoicheioDto);

        builder.AddContent(0, date.HasValue ? date.Value.ToString("dd/MM/yyyy") : "");
    };

    /// <summary>
    /// Renders a green check for true or a red cross for false, centred in the cell.
    /// </summary>
    private static RenderFragment<object> CheckTemplate(Func<FlatternApdArcheioStoicheioDto, bool> selector) => context => builder => {
        var isChecked = selector(context as FlatternApdArcheioStoicheioDto);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-center");
        builder.AddContent(2, (MarkupString)(isChecked ? "<i class='fas fa-check text-success'></i>" : "<i class='fas fa-times text-danger'></i>"));
        builder.CloseElement();
    };

    /// <summary>
    /// Right-aligned currency in the el-GR culture; for example 1234.5 becomes "1.234,50 €".
    /// </summary>
    private static RenderFragment<object> CurrencyTemplate(Func<FlatternApdArcheioStoicheioDto, decimal> selector) => context => builder => {
        var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-right");
        builder.AddContent(2, string.Format(cultureInfo, "{0:C}", selector(context as FlatternApdArcheioStoicheioDto)));
        builder.CloseElement();
    };

    /// <summary>
    /// Numeric input for a decimal field, read through getter and written through setter. The
    /// invariant culture is used both for formatting and for parsing, so the value uses a '.'
    /// separator, which matches what type="number" inputs produce. min="0" is only a browser-side
    /// hint. disabled renders the input read-only.
    /// </summary>
    private RenderFragment<object> DecimalEditor(Func<FlatternApdArcheioStoicheioDto, decimal> getter, Action<FlatternApdArcheioStoicheioDto, decimal> setter, bool disabled = false) => context => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "number");
        builder.AddAttribute(2, "min", "0");
        builder.AddAttribute(3, "class", "form-control");
        builder.AddAttribute(4, "disabled", disabled);
        builder.AddAttribute(5, "value", BindConverter.FormatValue(getter(item), CultureInfo.InvariantCulture));
        // The binder writes the value back only on change, that is when the user commits the
        // input, not on every keystroke.
        builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, (decimal value) => setter(item, value), getter(item), CultureInfo.InvariantCulture));
        // Tells the renderer that onchange updates the value attribute, so diffing does not
        // overwrite what the user typed.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
    };

    /// <summary>
    /// Footer total for a currency column: the selector's sum over the inherited
    /// GridObservableData, in el-GR currency format.
    /// </summary>
    private RenderFragment<FooterTemplateContext> SumFooter(Func<FlatternApdArcheioStoicheioDto, decimal> selector) => context => builder => {
        var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-content-end");
        builder.OpenElement(2, "span");
        builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(selector)));
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Plain text input bound to the Sundays count. The binder parses the text as an int with the
    /// default culture.
    /// </summary>
    private RenderFragment RenderKiriakesEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "class", "form-control");
        builder.AddAttribute(3, "value", BindConverter.FormatValue(item.PlithosKiriakonPouErgastike));
        builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => item.PlithosKiriakonPouErgastike = value, item.PlithosKiriakonPouErgastike));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
    };

    /// <summary>
    /// KAD text input. Change writes the value into the row, and blur then runs the validity check
    /// and rebuilds the speciality list. This relies on browsers raising change before blur, so the
    /// check sees the new KAD.
    /// </summary>
    private RenderFragment RenderKadEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, () => CheckIfKADValidAndBuildEidikotitesList(item)));
        builder.AddAttribute(3, "class", "form-control");
        builder.AddAttribute(4, "value", BindConverter.FormatValue(item.KADParartimatos));
        builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => item.KADParartimatos = value, item.KADParartimatos));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();

        // Shows the hint while the row's last check found the KAD unknown.
        if (!item.IsKadValid) {
            builder.AddMarkupContent(6, "<small class=\"text-danger\">O KΑΔ δεν είναι έγκυρος</small>");
        }
    };

    /// <summary>
    /// Filterable combobox of specialities for the KAD being edited. Key is the code and Value is
    /// the "code - description" text, and the selected key is written to IkaEidikotitaKodikos.
    /// Clearing it sets the code to null.
    /// </summary>
    private RenderFragment RenderEidikotitaEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "Data", EditingIkaEidikotitesList);
        builder.AddAttribute(4, "TextField", "Value");
        builder.AddAttribute(5, "ValueField", "Key");
        builder.AddAttribute(6, "Placeholder", "Επιλογή...");
        builder.AddAttribute(7, "Filterable", true);
        builder.AddAttribute(8, "ClearButton", true);
        builder.AddAttribute(9, "Value", item.IkaEidikotitaKodikos);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => item.IkaEidikotitaKodikos = value));
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<string>>)(() => item.IkaEidikotitaKodikos));
        builder.AddAttribute(12, "ComboBoxSettings", (RenderFragment)RenderComboBoxPopupSettings);
        builder.CloseComponent();
    };

    /// <summary>
    /// Same combobox pattern as the speciality editor, but its data is the component-wide
    /// special-case list rather than a KAD-dependent one.
    /// </summary>
    private RenderFragment RenderEidikiPeriptosiEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "Data", IkaEidikesPeriptoseisList);
        builder.AddAttribute(4, "TextField", "Value");
        builder.AddAttribute(5, "ValueField", "Key");
        builder.AddAttribute(6, "Placeholder", "Επιλογή...");
        builder.AddAttribute(7, "Filterable", true);
        builder.AddAttribute(8, "ClearButton", true);
        builder.AddAttribute(9, "Value", item.IkaEidikiPeriptosiKodikos);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => item.IkaEidikiPeriptosiKodikos = value));
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<string>>)(() => item.IkaEidikiPeriptosiKodikos));
        builder.AddAttribute(12, "ComboBoxSettings", (RenderFragment)RenderComboBoxPopupSettings);
        builder.CloseComponent();
    };

    /// <summary>
    /// Widens the popup of both comboboxes so that long descriptions fit.
    /// </summary>
    private static void RenderComboBoxPopupSettings(RenderTreeBuilder builder) {
        builder.OpenComponent<ComboBoxPopupSettings>(0);
        builder.AddAttribute(1, "MinWidth", "500px");
        builder.AddAttribute(2, "MinHeight", "300px");
        builder.CloseComponent();
    }

    /// <summary>
    /// Package search component that starts from the row's current package id. Its selection
    /// dictionary is handed to OnPaketoKalypsisChanged.
    /// </summary>
    private RenderFragment RenderPaketoKalypsisEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenComponent<IkaPaketoKalypsisSearch>(0);
        builder.AddAttribute(1, "PaketoSelectedId", item.IkaPaketoKalypsisId);
        builder.AddAttribute(2, "Class", "w-100");
        builder.AddAttribute(3, "ShowLabel", false);
        builder.AddAttribute(4, "PaketoSelectedIdChanged", EventCallback.Factory.Create<Dictionary<string, string>>(this, (Dictionary<string, string> dict) => OnPaketoKalypsisChanged(item, dict)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Shows the percentage with two decimals followed by " %". No culture is passed, so the
    /// current culture chooses the separator; 12.5 shows as "12.50 %" or "12,50 %".
    /// </summary>
    private static RenderFragment RenderPosostoTemplate(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-center");
        builder.AddContent(2, string.Format("{0:0.00}", item.EpidotisiErgodotiPososto));
        builder.AddMarkupContent(3, " %");
        builder.CloseElement();
    };

    /// <summary>
    /// Percentage editor kept within 0–100 with two decimals, written straight into the row.
    /// </summary>
    private RenderFragment RenderPosostoEditor(object context) => builder => {
        var item = context as FlatternApdArcheioStoicheioDto;

        builder.OpenComponent<TelerikNumericTextBox<decimal>>(0);
        builder.AddAttribute(1, "Decimals", 2);
        builder.AddAttribute(2, "Min", 0m);
        builder.AddAttribute(3, "Max", 100m);
        builder.AddAttribute(4, "Width", "100%");
        builder.AddAttribute(5, "Value", item.EpidotisiErgodotiPososto);
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => item.EpidotisiErgodotiPososto = value));
        builder.AddAttribute(7, "ValueExpression", (Expression<Func<decimal>>)(() => item.EpidotisiErgodotiPososto));
        builder.CloseComponent();
    };

    /// <summary>
    /// Per-row buttons. The trash button bypasses the grid's delete command and only marks the row
    /// as pending, which opens the row-delete dialog. Save and Cancel appear only in edit mode, and
    /// Save runs the grid's OnUpdate.
    /// </summary>
    private RenderFragment RenderCommandButtons(object dataItem) => builder => {
        var stDto = dataItem as FlatternApdArcheioStoicheioDto;

        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AskDeleteApdEggrafi(stDto)));
        builder.AddMarkupContent(3, "<i class=\"fas fa-trash\"></i>");
        builder.CloseElement();

        builder.OpenComponent<GridCommandButton>(4);
        builder.AddAttribute(5, "Command", "Save");
        builder.AddAttribute(6, "Icon", FontIcon.Save);
        builder.AddAttribute(7, "ShowInEdit", true);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "Ενημέρωση")));
        builder.CloseComponent();

        builder.OpenComponent<GridCommandButton>(9);
        builder.AddAttribute(10, "Command", "Edit");
        builder.AddAttribute(11, "Icon", FontIcon.Pencil);
        // Edit goes through OnEditRowClicked, so the KAD is checked and the speciality list
        // prepared before the row becomes editable.
        builder.AddAttribute(12, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnEditRowClicked));
        builder.CloseComponent();

        builder.OpenComponent<GridCommandButton>(13);
        builder.AddAttribute(14, "Command", "Cancel");
        builder.AddAttribute(15, "Icon", FontIcon.Cancel);
        builder.AddAttribute(16, "ShowInEdit", true);
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "Ακύρωση")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Body of the copy-for-period modal: two month-level pickers, from and to, bound to the
    /// selected dates, and a button that copies the selected rows with that period.
    /// </summary>
    private void RenderCopyModalContent(RenderTreeBuilder builder) {
        builder.OpenElement(563, "div");
        builder.AddAttribute(564, "class", "row");

        builder.OpenElement(565, "div");
        builder.AddAttribute(566, "class", "form-group col");
        builder.AddMarkupContent(567, "<label>Ημερομηνία Από</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(568);
        // Year-level bottom view with a "MM yyyy" format, so the user picks a month; the day part
        // stays whatever the bound DateTime holds.
        builder.AddAttribute(569, "Format", "MM yyyy");
        builder.AddAttribute(570, "BottomView", CalendarView.Year);
        builder.AddAttribute(571, "Value", SelectedImerominiaApo);
        builder.AddAttribute(572, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => SelectedImerominiaApo = value));
        builder.AddAttribute(573, "ValueExpression", (Expression<Func<DateTime>>)(() => SelectedImerominiaApo));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(575, "div");
        builder.AddAttribute(576, "class", "form-group col");
        builder.AddMarkupContent(577, "<label>Ημερομηνία Εώς</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(578);
        builder.AddAttribute(579, "Format", "MM yyyy");
        builder.AddAttribute(580, "BottomView", CalendarView.Year);
        builder.AddAttribute(581, "Value", SelectedImerominiaEos);
        builder.AddAttribute(582, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => SelectedImerominiaEos = value));
        builder.AddAttribute(583, "ValueExpression", (Expression<Func<DateTime>>)(() => SelectedImerominiaEos));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(585, "div");
        builder.AddAttribute(586, "class", "d-flex justify-content-center align-items-center");
        builder.OpenElement(587, "button");
        builder.AddAttribute(588, "class", "btn btn-primary");
        // Copies with giaDiastima true, so both picker dates go into the request.
        builder.AddAttribute(589, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCopySelectedItemsClicked(true)));
        builder.AddContent(590, "Αντιγραφή Εγγραφών");
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion
}
