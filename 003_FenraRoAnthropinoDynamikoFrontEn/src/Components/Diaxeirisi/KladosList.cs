/*
 * Renders an authorized Blazor page that lists KladosDto entries in a Telerik grid, with a filter
 * card above it, a delete confirmation dialog, and two modals: one lists the employees of an entry
 * and one shows the progress of a bulk association job. Each filter control sends a named
 * PropertyFilter to OnFilterChanged on BaseList. The grid fetches its rows through ReadItems, and
 * this class supplies those rows by overriding LoadSubset to call KladosHttpService. The bulk job
 * starts through ProsopikoSignalrService, and progress comes back through an event that
 * OnInitializedAsync subscribes to and DisposeAsync unsubscribes from. In selection mode the page
 * hides creation and row actions and instead hands the chosen entry to the OnEpilogiClicked
 * callback.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Page listing the <see cref="KladosDto"/> entries.
/// </summary>
/// <since>2.8.2595</since>
[Authorize]
[Route("/Diaxeirisi/Klados")]
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public class KladosList : BaseList<KladosDto>, IAsyncDisposable
{
    /// <summary>
    /// Service for accessing <see cref="KladosDto"/> data.
    /// </summary>
    /// <since>2.8.2595</since>
    [Inject] public KladosHttpService KladosHttpService { get; set; } = null!;

    /// <summary>
    /// Service for accessing pairs of data.
    /// </summary>
    /// <since>2.9.2921</since>
    [Inject] public PairsHttpService PairsHttpService { get; set; } = null!;

    /// <summary>
    /// Service for entity signalr component.
    /// </summary>
    /// <since>2.8.2595</since>
    [Inject] public ProsopikoSignalrService ProsopikoSignalrService { get; set; } = null!;

    /// <summary>
    /// Toaster instance for providing info for the user.
    /// </summary>
    /// <since>2.8.2595</since>
    [Inject] public IToaster _toaster { get; set; } = null!;

    /// <summary>
    /// IsSelection indicator.
    /// </summary>
    /// <since>2.9.2858</since>
    [Parameter] public bool IsSelectionMode { get; set; }

    /// <summary>
    /// A value indicating whether to show only Klados with KodikosTaldevel filled.
    /// </summary>
    /// <since>2.16.3986.35891</since>
    [Parameter] public bool ShowOnlyMeKodikoEgrito { get; set; }

    /// <summary>
    /// The selected Klados id.
    /// </summary>
    /// <since>2.9.2858</since>
    [Parameter] public int CurrentKladosId { get; set; }

    /// <summary>
    /// Action to take on item selection.
    /// </summary>
    /// <since>2.9.2858</since>
    [Parameter] public EventCallback<KladosDto> OnEpilogiClicked { get; set; }

    /// <summary>
    /// The progress dto for syxetisi kladon.
    /// </summary>
    /// <since>2.8.2614</since>
    public EnimerosiProgressDto? EnimerosiProgressDto { get; set; }

    /// <summary>
    /// Employees of the entry whose eye button was last clicked. OnOpenModalErgazomenonClicked sets
    /// it to a non-null list before it opens the employees modal, and the modal's ModalClosed
    /// handler sets it back to null. The modal header reads its Count with a null-forgiving
    /// operator, so it must not be null while that content renders.
    /// </summary>
    public List<ErgazomenosSnapshotReport>? ErgazomenoiKladou { get; set; }

    /// <summary>
    /// Indicator for opening the sisxetisi kladon me nea eidikotites modal.
    /// </summary>
    public bool IsSisxetisiKladonMeNeesEidikotitesOpen { get; set; }

    /// <summary>
    /// Drives the employees modal's IsOpen attribute. OnOpenModalErgazomenonClicked sets it to true
    /// after the list is loaded, and the modal's ModalClosed callback sets it to false.
    /// </summary>
    public bool IsErgazomenoiModalOpen { get; set; }

    /// <summary>
    /// The dummy collection of options for catigories ekpaidefsis.
    /// </summary>
    /// <since>2.9.2921</since>
    public List<Pair<KatigoriaEkpaidefsis?, string>> KatigoriesEkpaidefsis { get; set; }

    /// <summary>
    /// The dummy collection of options for the filter on existence in stoicheia symvaseon.
    /// </summary>
    /// <since>2.9.2921</since>
    public List<Pair<FilterKladoiEidikotitesSeStoicheiaSymvaseon?, string>> FilterKladoiEidikotitesSeStoicheiaSymvaseon { get; set; }

    /// <summary>
    /// The dummy collection of options for filters yes no.
    /// </summary>
    /// <since>2.9.2936</since>
    public List<Pair<bool, string>> DummyDropdown { get; set; } = new List<Pair<bool, string>>()
    {
        new Pair<bool,string>(true, "Ναι"),
        new Pair<bool,string>(false, "Όχι")
    };

    /// <summary>
    /// Tomeis
    /// </summary>
    /// <since>2.9.2921</since>
    public List<Pair<int, string>> Tomeis { get; set; }

    /// <summary>
    /// The id of the <see cref="KladosDto"/> we wanto to delete.
    /// </summary>
    /// <since>2.8.2595</since>
    public int? IdToDelete { get; set; }

    /// <summary>
    /// The progress bar value.
    /// </summary>
    /// <since>2.8.2614</since>
    public int ProgressBarValue => EnimerosiProgressDto!.AllSteps > 0 ? (EnimerosiProgressDto.CurrentStep * 100) / EnimerosiProgressDto.AllSteps : 0;

    /// <inheritdoc/>
    /// <since>2.8.2595</since>
    protected override async Task OnInitializedAsync()
    {
        // The two option lists are built from enum descriptions before anything else runs, so the
        // combo boxes have data on the first render. Each list holds nullable keys paired with
        // their description text.
        FilterKladoiEidikotitesSeStoicheiaSymvaseon = EnumHelper.GetDescriptionsListEnumNullable<FilterKladoiEidikotitesSeStoicheiaSymvaseon>();
        KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsListEnumNullable<KatigoriaEkpaidefsis>();
        // When the page is embedded with ShowOnlyMeKodikoEgrito set, the grid starts already
        // narrowed to entries that have a code. The filter value is the literal string "true".
        if (ShowOnlyMeKodikoEgrito)
        {
            InitialFilters.Add(new PropertyFilter("HasKodikosTaldevel", "true"));
        }

        // In selection mode the entry that is currently chosen is left out of the candidates. For
        // example, with CurrentKladosId 7 the filter sent is NotHasId with value "7".
        if (IsSelectionMode)
        {
            InitialFilters.Add(new PropertyFilter("NotHasId", CurrentKladosId.ToString()));
        }

        // The initial filters are set before the first await: the page draws while it waits, and
        // its first read takes the filters held by then. DisposeAsync undoes both the join and
        // the event subscription.
        await registerToSignalR();

        // The sector list is fetched after the SignalR registration finishes. Until then Tomeis is
        // null, so the sector combo box renders with null Data during any earlier render.
        Tomeis = await PairsHttpService.GetTomeisCached();
    }

    /// <summary>
    /// Opens the modal with the employees whom haver this Klados.
    /// </summary>
    public async Task OnOpenModalErgazomenonClicked(int kladosId)
    {
        // The service may return null. In that case an empty list is stored instead, so the modal
        // shows a count of 0 and an empty grid rather than reading Count on null.
        var ergazomenoiKladou = await KladosHttpService.GetErgazomenousKladou(kladosId);
        if (ergazomenoiKladou != null)
        {
            ErgazomenoiKladou = ergazomenoiKladou;
        }
        else
        {
            ErgazomenoiKladou = new List<ErgazomenosSnapshotReport>();
        }

        // The flag is set only after the data is in place, so the modal never opens with stale or
        // missing employees. StateHasChanged is called explicitly because this method runs from a
        // cell button inside the grid's template.
        IsErgazomenoiModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Deletes the <see cref="KladosDto"/> marked for deletion and refreshes the grid.
    /// </summary>
    /// <since>2.8.2595</since>
    public async Task DeleteKlado()
    {
        // Runs as the ConfirmationDialog's OnConfirm. IdToDelete is set by a row's trash button,
        // and the check skips the server call if the dialog was confirmed with nothing marked.
        if (IdToDelete != null)
        {
            await KladosHttpService.Delete(IdToDelete!.Value);
        }

        // Clearing IdToDelete hides the confirmation dialog, because its Visible attribute is
        // IdToDelete.HasValue. Rebind on the captured grid reference makes the grid read its rows
        // again, so the deleted entry disappears. If Delete throws, neither of these lines runs.
        IdToDelete = null;
        Grid.Rebind();
    }

    /// <inheritdoc />
    /// <since>2.8.2595</since>
    public override async Task LoadSubset() => Subset = await KladosHttpService.GetFullSubset(SubsetRequest);

    /// <summary>
    /// Handles the syxetisi kladon me neesEidikotites button is clicked.
    /// </summary>
    public async Task OnSisxetisiKladonClicked()
    {
        // The modal opens before the job is started, so progress events that arrive right away
        // already have somewhere to show. Until the first event EnimerosiProgressDto is null, and
        // the modal body renders empty.
        IsSisxetisiKladonMeNeesEidikotitesOpen = true;
        await ProsopikoSignalrService.StartSisxetisiKladonAsync();
        StateHasChanged();
    }

    /// <summary>
    /// Handler for the service's OnSisxetisiKladonProgressed event. Each event replaces the whole
    /// progress snapshot, and the progress modal renders the step counts, messages and error state
    /// from it.
    /// </summary>
    private void SisxetisiKladonProgressed(object sender, EnimerosiProgressDto e)
    {
        EnimerosiProgressDto = e;
        // A success toast is shown each time a snapshot with Finished set arrives.
        if (EnimerosiProgressDto.Finished)
        {
            _toaster.Success("Η Αυτόματη Συσχέτιση τον Κλάδων ολοκληρώθηκε.", null, null);
        }

        // StateHasChanged is required because the event comes from the SignalR service, not from a
        // Blazor UI event, so no re-render would happen on its own.
        StateHasChanged();
    }

    /// <summary>
    /// Joins the same group name that DisposeAsync leaves, then attaches the handler. The two steps
    /// must stay paired with their reverse in DisposeAsync, or the service keeps a reference to
    /// this disposed page and keeps calling it.
    /// </summary>
    private async Task registerToSignalR()
    {
        await ProsopikoSignalrService.JoinGroupAsync("pub_sisxetisi_kladon");

        ProsopikoSignalrService.OnSisxetisiKladonProgressed += SisxetisiKladonProgressed;
    }

    /// <summary>
    /// Undoes registerToSignalR in the same order: it leaves the group first and then detaches the
    /// handler.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync("pub_sisxetisi_kladon");

        ProsopikoSignalrService.OnSisxetisiKladonProgressed -= SisxetisiKladonProgressed;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers passed to the builder are fixed per call site, so the renderer can
        // diff one render against the next. Keep each number unique and in increasing order within
        // its builder when adding or moving elements.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Κλάδοι")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "section");

        // Filters card
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        // Static header markup for the filter card. Each input below it sends its value through
        // OnFilterChanged under a property name, and those names must match what the server-side
        // subset query recognises.
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row form-group");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-2");
        builder.AddMarkupContent(14, "<label>Κωδικός Έγκριτος</label>\r\n                    ");
        builder.OpenElement(15, "input");
        builder.AddAttribute(16, "class", "form-control");
        // Free-text filters fire on the DOM change event, so a query is sent when the field loses
        // focus or Enter is pressed, not on every keystroke. A null value becomes a null filter
        // value.
        builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("KodikosTaldevel", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n                ");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "col-3");
        builder.AddMarkupContent(21, "<label>Περιγραφή</label>\r\n                    ");
        builder.OpenElement(22, "input");
        builder.AddAttribute(23, "class", "form-control");
        builder.AddAttribute(24, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n                ");

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "col-2");
        builder.AddMarkupContent(28, "<label>Τομέας</label>\r\n                    ");
        // The sector combo box binds to Tomeis, using Key as the value and Value as the text.
        // Typing filters the options with a Contains match.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(29);
        builder.AddAttribute(30, "Class", "w-100");
        builder.AddAttribute(31, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(32, "Data", Tomeis);
        builder.AddAttribute(33, "ValueField", "Key");
        builder.AddAttribute(34, "TextField", "Value");
        // ToString on an int? with no value returns an empty string, so clearing the combo box
        // sends TomeasId with "" rather than null. A chosen sector 4 sends "4".
        builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("TomeasId", x.ToString()))));
        builder.AddAttribute(36, "Placeholder", "Επιλογή...");
        builder.AddAttribute(37, "Filterable", true);
        builder.AddAttribute(38, "ShowClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(39, "\r\n                ");

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "col-2");
        builder.AddMarkupContent(42, "<label>Κατηγορία Εκπαίδευσης</label>\r\n                    ");
        // The options come from KatigoriesEkpaidefsis, which OnInitializedAsync builds from the
        // enum's descriptions.
        builder.OpenComponent<TelerikComboBox<Pair<KatigoriaEkpaidefsis?, string>, KatigoriaEkpaidefsis?>>(43);
        builder.AddAttribute(44, "Class", "w-100");
        builder.AddAttribute(45, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(46, "Data", KatigoriesEkpaidefsis);
        builder.AddAttribute(47, "ValueField", "Key");
        builder.AddAttribute(48, "TextField", "Value");
        // The enum is cast to int? before ToString, so the filter carries the numeric value of the
        // enum member rather than its name. A cleared box sends "".
        builder.AddAttribute(49, "ValueChanged", EventCallback.Factory.Create<KatigoriaEkpaidefsis?>(this,
            x => OnFilterChanged(new PropertyFilter("KatigoriaEkpaidefsis", ((int?)x).ToString()))));
        builder.AddAttribute(50, "Placeholder", "Επιλογή...");
        builder.AddAttribute(51, "Filterable", true);
        builder.AddAttribute(52, "ShowClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(53, "\r\n                ");

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "col-3 d-flex flex-column");
        builder.AddMarkupContent(56, "<label>Επικίνδυνες & Ανθυγιεινές Εργασίες</label>\r\n                    ");
        // A switch typed as bool? sends "True" or "False", the capitalised output of
        // bool.ToString, under EpikindinesKaiAnthygieinesErgasies.
        builder.OpenComponent<TelerikSwitch<bool?>>(57);
        builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
            x => OnFilterChanged(new PropertyFilter("EpikindinesKaiAnthygieinesErgasies", x.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(59, "\r\n                ");

        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "col-2");
        builder.AddMarkupContent(62, "<label>Υπάρχει σε Στοιχεία Σύμβασης</label>\r\n                    ");
        builder.OpenComponent<TelerikComboBox<Pair<FilterKladoiEidikotitesSeStoicheiaSymvaseon?, string>, FilterKladoiEidikotitesSeStoicheiaSymvaseon?>>(63);
        builder.AddAttribute(64, "Class", "w-100");
        builder.AddAttribute(65, "Filterable", true);
        builder.AddAttribute(66, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(67, "Data", FilterKladoiEidikotitesSeStoicheiaSymvaseon);
        builder.AddAttribute(68, "ValueField", "Key");
        builder.AddAttribute(69, "TextField", "Value");
        // Unlike the education category above, key?.ToString() sends the enum member's name, and a
        // cleared box sends null rather than "".
        builder.AddAttribute(70, "ValueChanged", EventCallback.Factory.Create<FilterKladoiEidikotitesSeStoicheiaSymvaseon?>(this,
            key => OnFilterChanged(new PropertyFilter("FilterKladoiSeStoicheiaSymvaseon", key?.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(71, "\r\n                ");

        builder.OpenElement(72, "div");
        builder.AddAttribute(73, "class", "col-2");
        builder.AddMarkupContent(74, "<label>Έχει Κωδικό Έγκριτο</label>\r\n                    ");
        // Both yes/no combo boxes share DummyDropdown. A selection sends "True" or "False", and
        // clearing one sends null.
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(75);
        builder.AddAttribute(76, "Class", "w-100");
        builder.AddAttribute(77, "Filterable", true);
        builder.AddAttribute(78, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(79, "Data", DummyDropdown);
        builder.AddAttribute(80, "ValueField", "Key");
        builder.AddAttribute(81, "TextField", "Value");
        builder.AddAttribute(82, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
            key => OnFilterChanged(new PropertyFilter("HasKodikosTaldevel", key?.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(83, "\r\n                ");

        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "col-2");
        builder.AddMarkupContent(86, "<label>Έχει Συσχέτιση με νέα Ειδικότητα</label>\r\n                    ");
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(87);
        builder.AddAttribute(88, "Class", "w-100");
        builder.AddAttribute(89, "Filterable", true);
        builder.AddAttribute(90, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(91, "Data", DummyDropdown);
        builder.AddAttribute(92, "ValueField", "Key");
        builder.AddAttribute(93, "TextField", "Value");
        // Same yes/no pattern, this time under the ExeiNeaEidikotita filter name.
        builder.AddAttribute(94, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
            key => OnFilterChanged(new PropertyFilter("ExeiNeaEidikotita", key?.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(95, "\r\n                ");

        builder.OpenElement(96, "div");
        builder.AddAttribute(97, "class", "col-3");
        builder.AddMarkupContent(98, "<label>Από Ημ. Λήξης</label>\r\n                    ");
        // The two date pickers give a from/to range on the expiry date. Each one sends its own
        // filter independently.
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(99);
        builder.AddAttribute(100, "Class", "w-100");
        // DateTime?.ToString uses the current culture's default format, and a cleared picker sends
        // "". Whoever reads these filters must parse that format.
        builder.AddAttribute(101, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
            x => OnFilterChanged(new PropertyFilter("ApoImerominiaLixis", x.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(102, "\r\n                ");

        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "col-3");
        builder.AddMarkupContent(105, "<label>Έως Ημ. Λήξης</label>\r\n                    ");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(106);
        builder.AddAttribute(107, "Class", "w-100");
        builder.AddAttribute(108, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
            x => OnFilterChanged(new PropertyFilter("EosImerominiaLixis", x.ToString()))));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(109, "\r\n\r\n    ");

        // List card
        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "card");
        builder.OpenElement(112, "div");
        builder.AddAttribute(113, "class", "card-header gradient-header py-1 d-flex flex-row align-items-center");
        builder.AddMarkupContent(114, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-drafting-compass mr-1\"></i>Κλάδοι</h4>");
        // The Select button appears only in selection mode, and only once the grid has a selected
        // row. Because the grid uses single selection, FirstOrDefault hands the one chosen
        // KladosDto to the parent.
        if (IsSelectionMode && SelectedItems.Count() > 0)
        {
            builder.OpenElement(115, "button");
            builder.AddAttribute(116, "class", "btn btn-primary m-0");
            builder.AddAttribute(117, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => OnEpilogiClicked.InvokeAsync(SelectedItems.FirstOrDefault())));
            builder.AddMarkupContent(118, "\r\n                    Επιλογή\r\n                ");
            builder.CloseElement();
        }

        // Outside selection mode the header shows a create link and an actions split button. The
        // create link points to the same edit route the row edit buttons use, with id 0 in place
        // of an entry's Id.
        if (!IsSelectionMode)
        {
            builder.AddMarkupContent(119, "<a class=\"btn btn-primary m-0\" href=\"/Diaxeirisi/Klados/0\">Δημιουργία</a>\r\n                ");
            // The split button's only item starts the bulk association job through
            // OnSisxetisiKladonClicked, which also opens the progress modal.
            builder.OpenComponent<TelerikSplitButton>(120);
            builder.AddAttribute(121, "Class", "btn-sm ml-2");
            builder.AddAttribute(122, "SplitButtonContent", (RenderFragment)(content => content.AddMarkupContent(123, "Ενέργειες")));
            builder.AddAttribute(124, "SplitButtonItems", (RenderFragment)(items =>
            {
                items.OpenComponent<SplitButtonItem>(125);
                items.AddAttribute(126, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSisxetisiKladonClicked()));
                items.AddAttribute(127, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(128, "Συσχέτιση Κλάδων με Νέες Ειδικότητες")));
                items.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.AddMarkupContent(129, "\r\n        ");
        builder.OpenElement(130, "div");
        builder.AddAttribute(131, "class", "card-body");
        // EgLoader shows the base list's IsLoading state. The grid's built-in loader is turned off
        // below, so this is the only loading indicator.
        builder.OpenComponent<EgLoader>(132);
        builder.AddAttribute(133, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(134, "\r\n\r\n            ");

        // The grid pages and sorts on the server. OnRead goes to ReadItems from BaseList, and the
        // rows come from the LoadSubset override. PageSize follows SelectedPageSize, which the
        // page-size toggle further down changes.
        builder.OpenComponent<TelerikGrid<KladosDto>>(135);
        builder.AddAttribute(136, "EnableLoaderContainer", false);
        builder.AddAttribute(137, "Pageable", true);
        builder.AddAttribute(138, "Sortable", true);
        builder.AddAttribute(139, "Resizable", true);
        builder.AddAttribute(140, "PageSize", SelectedPageSize);
        builder.AddAttribute(141, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(142, "SelectionMode", GridSelectionMode.Single);
        // SelectedItems is bound both ways, so the selection the grid reports is stored in the
        // base list. The header's Select button reads it from there on the next render.
        builder.AddAttribute(143, "SelectedItems", SelectedItems);
        builder.AddAttribute(144, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<KladosDto>>(this,
            (IEnumerable<KladosDto> value) => { SelectedItems = value; }));
        builder.AddAttribute(145, "GridColumns", (RenderFragment)(columns =>
        {
            if (IsSelectionMode)
            {
                // The checkbox column exists only in selection mode. SelectAll is off to match
                // GridSelectionMode.Single.
                columns.OpenComponent<GridCheckboxColumn>(146);
                columns.AddAttribute(147, "SelectAll", false);
                columns.AddAttribute(148, "Title", "");
                columns.AddAttribute(149, "Width", "50px");
                columns.CloseComponent();
            }

            columns.OpenComponent<GridColumn>(150);
            columns.AddAttribute(151, "Title", "Κωδικός Έγκριτος");
            columns.AddAttribute(152, "Field", "KodikosTaldevel");
            columns.AddAttribute(153, "Width", "150px");
            columns.CloseComponent();
            columns.AddMarkupContent(154, "\r\n                    ");

            columns.OpenComponent<GridColumn>(155);
            columns.AddAttribute(156, "Title", "Τομέας");
            columns.AddAttribute(157, "Field", "TomeasPerigrafi");
            columns.AddAttribute(158, "Width", "150px");
            columns.CloseComponent();
            columns.AddMarkupContent(159, "\r\n                    ");

            columns.OpenComponent<GridColumn>(160);
            columns.AddAttribute(161, "Title", "Περιγραφή");
            columns.AddAttribute(162, "Field", "Perigrafi");
            columns.CloseComponent();
            columns.AddMarkupContent(163, "\r\n                    ");

            columns.OpenComponent<GridColumn>(164);
            columns.AddAttribute(165, "Title", "Κατηγορία Εκπαίδευσης");
            columns.AddAttribute(166, "Field", "KatigoriaEkpaidefsis");
            // Shows the enum's description rather than its raw name. An entry with no category
            // gets a null content, which leaves the cell empty.
            columns.AddAttribute(167, "Template", (RenderFragment<object>)(context => cell =>
            {
                var katigoria = (context as KladosDto)?.KatigoriaEkpaidefsis;
                cell.AddContent(168, katigoria.HasValue ? EnumHelper.GetDescription(katigoria.Value) : null);
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(169, "\r\n                    ");

            columns.OpenComponent<GridColumn>(170);
            columns.AddAttribute(171, "Title", "Επικίνδυνες & Ανθυγιεινές Εργασίες");
            columns.AddAttribute(172, "Field", "EpikindinesKaiAnthygieinesErgasies");
            columns.AddAttribute(173, "Template", (RenderFragment<object>)(context => cell =>
            {
                var klados = context as KladosDto;
                // The cast to MarkupString makes the renderer output the icon HTML as markup
                // instead of escaped text: a check icon when the flag is true, a cross icon when
                // it is false.
                cell.AddContent(174, (MarkupString)(klados!.EpikindinesKaiAnthygieinesErgasies
                    ? "<i class='fas fa-check-circle k-color-success'></i>"
                    : "<i class='fas fa-times-circle k-color-error'></i>"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(175, "\r\n                    ");

            columns.OpenComponent<GridColumn>(176);
            columns.AddAttribute(177, "Title", "Ημ. Λήξης");
            columns.AddAttribute(178, "Field", "ImerominiaLixis");
            columns.AddAttribute(179, "Width", "120px");
            columns.AddAttribute(180, "Template", (RenderFragment<object>)(context => cell =>
            {
                var klados = context as KladosDto;
                // The expiry date is shown as dd/MM/yyyy. For example, 5 March 2024 shows as
                // 05/03/2024, and an entry with no date leaves the cell empty.
                cell.AddContent(181, klados!.ImerominiaLixis?.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(182, "\r\n                    ");

            columns.OpenComponent<GridColumn>(183);
            columns.AddAttribute(184, "Title", "Νέα Ειδικότητα");
            columns.AddAttribute(185, "Field", "NeaEidikotitaPerigrafi");
            columns.CloseComponent();

            // The actions column holds edit, view-employees and delete controls, and it is left
            // out in selection mode so that picking a row has no side effects.
            if (!IsSelectionMode)
            {
                columns.OpenComponent<GridColumn>(186);
                columns.AddAttribute(187, "Title", "Ενέργειες");
                columns.AddAttribute(188, "Field", "Id");
                columns.AddAttribute(189, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as KladosDto;

                    cell.OpenComponent<NavLink>(190);
                    cell.AddAttribute(191, "class", "my-0 btn btn-sm btn-outline-info");
                    cell.AddAttribute(192, "href", $"/Diaxeirisi/Klados/{item!.Id}");
                    cell.AddAttribute(193, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(194, "<i class=\"fas fa-edit\"></i>")));
                    cell.CloseComponent();
                    cell.AddMarkupContent(195, "\r\n                                ");

                    cell.OpenElement(196, "button");
                    cell.AddAttribute(197, "class", "my-0 btn btn-sm btn-outline-info");
                    // The lambda captures this row's item, so each button loads the employees of
                    // its own entry and then opens the employees modal.
                    cell.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        e => OnOpenModalErgazomenonClicked(item.Id)));
                    cell.AddMarkupContent(199, "<i class=\"fa-solid fa-eye\"></i>");
                    cell.CloseElement();

                    // The delete button appears only for entries with no KodikosTaldevel, so
                    // entries with a code cannot be deleted from this page.
                    if (string.IsNullOrEmpty(item.KodikosTaldevel))
                    {
                        cell.OpenElement(200, "button");
                        cell.AddAttribute(201, "class", "my-0 btn btn-sm btn-outline-danger ml-1");
                        // Clicking only marks the Id. The actual delete waits for the
                        // ConfirmationDialog, which becomes visible on the re-render that follows
                        // this event.
                        cell.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                            (MouseEventArgs e) => { IdToDelete = item.Id; }));
                        cell.AddMarkupContent(203, "<i class=\"fas fa-trash-alt\"></i>");
                        cell.CloseElement();
                    }
                }));
                columns.CloseComponent();
            }
        }));
        // Stores the grid instance in Grid, which DeleteKlado uses to call Rebind after a delete.
        builder.AddComponentReferenceCapture(204, value => Grid = (TelerikGrid<KladosDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(205, "\r\n\r\n            ");

        // The page-size toggle offers AvailablePageSizes and passes the user's choice to
        // PageSizeChanged from the base list.
        builder.OpenComponent<EgMultiToggleButton>(206);
        builder.AddAttribute(207, "Data", AvailablePageSizes);
        builder.AddAttribute(208, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(209, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            ps => PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(210, "\r\n\r\n");

        // Delete confirmation
        builder.OpenComponent<ConfirmationDialog>(211);
        // Confirm runs DeleteKlado. Cancel only clears IdToDelete, which hides the dialog again
        // without calling the server.
        builder.AddAttribute(212, "OnConfirm", EventCallback.Factory.Create(this, DeleteKlado));
        builder.AddAttribute(213, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(214, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(215, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Κλάδο;");
        builder.AddAttribute(216, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
        builder.AddMarkupContent(217, "\r\n\r\n");

        // Employees of the Klados
        builder.OpenComponent<Modal>(218);
        // The employees modal opens when IsErgazomenoiModalOpen is true. Closing it resets the
        // flag and drops the loaded list, so the next opening always shows freshly fetched data.
        builder.AddAttribute(219, "FixedWidth", "90%");
        builder.AddAttribute(220, "Title", "Εργαζόμενοι που έχουν τον Κλάδο");
        builder.AddAttribute(221, "IsOpen", IsErgazomenoiModalOpen);
        builder.AddAttribute(222, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
        {
            IsErgazomenoiModalOpen = false;
            ErgazomenoiKladou = null;
        }));
        builder.AddAttribute(223, "ChildContent", (RenderFragment)(modal =>
        {
            modal.OpenElement(224, "div");
            modal.AddAttribute(225, "class", "card");
            modal.OpenElement(226, "div");
            modal.AddAttribute(227, "class", "card-header gradient-header py-1 d-flex flex-row");
            modal.OpenElement(228, "h4");
            modal.AddAttribute(229, "class", "card-title py-1 my-auto mr-auto");
            // The header shows the employee count taken from the list loaded by
            // OnOpenModalErgazomenonClicked.
            modal.AddContent(230, ErgazomenoiKladou!.Count);
            modal.AddMarkupContent(231, " Εργαζόμενοι ");
            modal.CloseElement();
            modal.CloseElement();
            modal.AddMarkupContent(232, "\r\n        ");
            modal.OpenElement(233, "div");
            modal.AddAttribute(234, "class", "card-body");

            modal.OpenComponent<TelerikGrid<ErgazomenosSnapshotReport>>(235);
            modal.AddAttribute(236, "Data", ErgazomenoiKladou);
            modal.AddAttribute(237, "Pageable", true);
            modal.AddAttribute(238, "Sortable", true);
            modal.AddAttribute(239, "Resizable", true);
            // This grid gets the whole list through Data, with no OnRead, so Telerik pages and
            // sorts it in memory, 10 rows to a page.
            modal.AddAttribute(240, "PageSize", 10);
            modal.AddAttribute(241, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(242);
                columns.AddAttribute(243, "Title", "");
                columns.AddAttribute(244, "Field", "ErgazomenosId");
                columns.AddAttribute(245, "Width", "60px");
                // Each row links to that employee's page and opens it in a new browser tab, so the
                // Klados page and its modal stay open.
                columns.AddAttribute(246, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    cell.OpenElement(247, "a");
                    cell.AddAttribute(248, "class", "my-0 btn btn-sm btn-outline-info");
                    cell.AddAttribute(249, "target", "_blank");
                    cell.AddAttribute(250, "href", $"/Ergazomenos/{ergazomenos!.ErgazomenosId}");
                    cell.AddMarkupContent(251, "<i class=\"fas fa-external-link-alt text-white\"></i>");
                    cell.CloseElement();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(252, "\r\n                    ");

                columns.OpenComponent<GridColumn>(253);
                columns.AddAttribute(254, "Title", "Κατάσταση");
                columns.AddAttribute(255, "Field", "KatastasiErgazomenou");
                columns.AddAttribute(256, "Width", "150px");
                columns.AddAttribute(257, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    cell.AddContent(258, ergazomenos!.KatastasiErgazomenouDescription);
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(259, "\r\n                    ");

                columns.OpenComponent<GridColumn>(260);
                columns.AddAttribute(261, "Title", "ΑΦΜ");
                columns.AddAttribute(262, "Field", "Afm");
                columns.AddAttribute(263, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(264, "\r\n                    ");

                columns.OpenComponent<GridColumn>(265);
                columns.AddAttribute(266, "Title", "Επώνυμο");
                columns.AddAttribute(267, "Field", "Eponimo");
                columns.AddAttribute(268, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(269, "\r\n                    ");

                columns.OpenComponent<GridColumn>(270);
                columns.AddAttribute(271, "Title", "Όνομα");
                columns.AddAttribute(272, "Field", "Onoma");
                columns.AddAttribute(273, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(274, "\r\n                    ");

                columns.OpenComponent<GridColumn>(275);
                columns.AddAttribute(276, "Title", "Όνομα Πατρός");
                columns.AddAttribute(277, "Field", "OnomaPatros");
                columns.AddAttribute(278, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(279, "\r\n                    ");

                columns.OpenComponent<GridColumn>(280);
                columns.AddAttribute(281, "Title", "Κωδικός");
                columns.AddAttribute(282, "Field", "Kodikos");
                columns.AddAttribute(283, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(284, "\r\n                    ");

                columns.OpenComponent<GridColumn>(285);
                columns.AddAttribute(286, "Title", "Είδος Σύμβασης");
                columns.AddAttribute(287, "Field", "EidosSymvasisPerigrafi");
                columns.AddAttribute(288, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(289, "\r\n                    ");

                columns.OpenComponent<GridColumn>(290);
                columns.AddAttribute(291, "Title", "Είδος Απασχόλησης");
                columns.AddAttribute(292, "Field", "EidosApascholisis");
                columns.AddAttribute(293, "Width", "150px");
                columns.AddAttribute(294, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    cell.AddContent(295, EnumHelper.GetDescription(ergazomenos!.EidosApascholisis));
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(296, "\r\n                    ");

                columns.OpenComponent<GridColumn>(297);
                columns.AddAttribute(298, "Title", "Είδος Εργαζομένου");
                columns.AddAttribute(299, "Field", "EidosErgazomenou");
                columns.AddAttribute(300, "Width", "150px");
                columns.AddAttribute(301, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    cell.AddContent(302, EnumHelper.GetDescription(ergazomenos!.EidosErgazomenou));
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(303, "\r\n                    ");

                columns.OpenComponent<GridColumn>(304);
                columns.AddAttribute(305, "Title", "Κατηγορία Εκπαίδευσης");
                columns.AddAttribute(306, "Field", "KatigoriaEkpaidefsis");
                columns.AddAttribute(307, "Width", "150px");
                columns.AddAttribute(308, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    cell.AddContent(309, EnumHelper.GetDescription(ergazomenos!.KatigoriaEkpaidefsis));
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(310, "\r\n                    ");

                columns.OpenComponent<GridColumn>(311);
                columns.AddAttribute(312, "Title", "Κλάδος");
                columns.AddAttribute(313, "Field", "KladosPerigrafi");
                columns.AddAttribute(314, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(315, "\r\n                    ");

                columns.OpenComponent<GridColumn>(316);
                columns.AddAttribute(317, "Title", "Ειδικότητα");
                columns.AddAttribute(318, "Field", "EidikotitaPerigrafi");
                columns.AddAttribute(319, "Width", "150px");
                columns.CloseComponent();
                columns.AddMarkupContent(320, "\r\n                    ");

                columns.OpenComponent<GridColumn>(321);
                columns.AddAttribute(322, "Title", "Βαρέα");
                columns.AddAttribute(323, "Field", "Varea");
                columns.AddAttribute(324, "Width", "150px");
                columns.AddAttribute(325, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var ergazomenos = context as ErgazomenosSnapshotReport;
                    // Comparing with == true makes both false and null show the "no" text. Only
                    // true shows "yes".
                    cell.AddContent(326, ergazomenos!.Varea == true ? "Ναι" : "Όχι");
                }));
                columns.CloseComponent();
            }));
            modal.CloseComponent();

            modal.CloseElement();
            modal.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(327, "\r\n\r\n");

        // Sisxetisi kladon progress
        builder.OpenComponent<Modal>(328);
        // The progress modal for the bulk association job. Closing it clears the flag and the
        // stored snapshot, so on reopening the modal starts empty until the next event arrives.
        builder.AddAttribute(329, "FixedWidth", "50%");
        builder.AddAttribute(330, "Title", "Συσχέτιση Κλάδων με Νέες Ειδικότητες");
        builder.AddAttribute(331, "IsOpen", IsSisxetisiKladonMeNeesEidikotitesOpen);
        builder.AddAttribute(332, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
        {
            IsSisxetisiKladonMeNeesEidikotitesOpen = false;
            EnimerosiProgressDto = null;
        }));
        builder.AddAttribute(333, "ChildContent", (RenderFragment)(modal =>
        {
            // The body renders only after a progress snapshot has arrived. This guard also
            // protects ProgressBarValue, which dereferences EnimerosiProgressDto with a
            // null-forgiving operator.
            if (EnimerosiProgressDto != null)
            {
                modal.OpenElement(334, "div");
                modal.AddAttribute(335, "class", "w-100");
                modal.OpenElement(336, "div");
                modal.AddAttribute(337, "class", "m-2");
                modal.OpenComponent<TaldevelProgressBar>(338);
                // ProgressBarValue uses integer division and guards against zero. For example,
                // CurrentStep 3 of AllSteps 8 gives 300 / 8 = 37, and AllSteps 0 gives 0.
                modal.AddAttribute(339, "Value", ProgressBarValue);
                modal.AddAttribute(340, "HasFinished", EnimerosiProgressDto.Finished);
                modal.AddAttribute(341, "HasError", EnimerosiProgressDto.HasStoppingError);
                modal.AddAttribute(342, "HeaderTemplate", (RenderFragment)(header =>
                    header.AddMarkupContent(343, "\r\n                        Συσχέτιση Κλάδων\r\n                    ")));
                modal.AddAttribute(344, "InfoTemplate", (RenderFragment)(info =>
                {
                    info.AddMarkupContent(345, "<span style=\"font-weight:normal\">Έχουν γίνει συσχέτιση</span>\r\n                        ");
                    info.OpenElement(346, "span");
                    info.AddAttribute(347, "style", "font-weight:bold");
                    // Shows the raw step counters from the same snapshot the percentage comes
                    // from.
                    info.AddContent(348, EnimerosiProgressDto.CurrentStep);
                    info.CloseElement();
                    info.AddMarkupContent(349, "\r\n                        ");
                    info.AddMarkupContent(350, "<span style=\"font-weight:normal\"> από </span>\r\n                        ");
                    info.OpenElement(351, "span");
                    info.AddAttribute(352, "style", "font-weight:bold");
                    info.AddContent(353, EnimerosiProgressDto.AllSteps);
                    info.CloseElement();
                }));
                // The error template shows StoppingError. HasError, passed above from
                // HasStoppingError, decides whether the progress bar uses it.
                modal.AddAttribute(354, "ErrorTemplate", (RenderFragment)(error =>
                    error.AddContent(355, EnimerosiProgressDto.StoppingError)));
                modal.CloseComponent();
                modal.CloseElement();
                modal.AddMarkupContent(356, "\r\n            ");
                modal.OpenElement(357, "div");
                modal.AddAttribute(358, "class", "w-100 mt-1 alert alert-success");
                // The info and deleted messages from the snapshot are rendered as plain text in
                // two alert boxes, one success and one warning.
                modal.AddContent(359, EnimerosiProgressDto.InfoMessage);
                modal.CloseElement();
                modal.AddMarkupContent(360, "\r\n            ");
                modal.OpenElement(361, "div");
                modal.AddAttribute(362, "class", "w-100 mt-1 alert alert-warning");
                modal.AddContent(363, EnimerosiProgressDto.DeletedMessage);
                modal.CloseElement();
                modal.CloseElement();
            }
        }));
        builder.CloseComponent();
    }
}
