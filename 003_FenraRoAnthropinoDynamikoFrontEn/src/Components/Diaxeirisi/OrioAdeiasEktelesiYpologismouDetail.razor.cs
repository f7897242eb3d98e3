/*
 * Renders a Blazor card, built by hand in BuildRenderTree, that fills the parent's
 * MazikosYpologismosOrionRequestDto with a leave type, a year or date range, chosen employees and
 * per-employee contract choices. When a button is pressed it stamps the chosen action on that
 * request and hands control back through OnStartClicked. OnInitializedAsync loads lookup lists and
 * calls OnSelectedEtosChanged, which sets Apo/Eos and reloads EidiAdeias. After that, each change
 * of leave type, year or employees refreshes, through OrioAdeiasHttpService, the list of employees
 * who need a contract chosen. Progress, errors and saved limits arrive through the
 * YpologismosOrionAdeiasProgressDto parameter; OnParametersSet copies the lists into observable
 * collections once a run completes or stops. The parent must pass a non-null request before
 * initialization, because most handlers dereference it with the null-forgiving operator.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Keeps only UI selections of its own. The request and progress objects belong to the parent; this
/// class changes the request in place and reads the progress object on every render.
/// </summary>
[Layout(typeof(LayoutChooser))]
public class OrioAdeiasEktelesiYpologismouDetail : ComponentBase
{
    #region Parameters

    /// <summary>
    /// OnSelectedEtosChanged replaces this list from the server, so the parent's value only lasts
    /// until the first load. If a later parent render passes the parameter again, Blazor resets it
    /// to the parent's value.
    /// </summary>
    [Parameter] public List<EidosAdeiasDto>? EidiAdeias { get; set; }
    /// <summary>
    /// A non-null value switches to single-employee mode. The employees tab and the
    /// successful-limits grid are hidden, the year combo replaces the date pickers, and leave types
    /// are loaded for this employee and a reference date.
    /// </summary>
    [Parameter] public int? ErgazomenosId { get; set; }
    /// <summary>
    /// A shared, mutable request. Every handler writes into it, and the parent reads it after
    /// OnStartClicked fires.
    /// </summary>
    [Parameter] public MazikosYpologismosOrionRequestDto? MazikosYpologismosOrionRequestDto { get; set; }
    /// <summary>
    /// Read without a null check in BuildRenderTree and RenderFooter, so the parent must always
    /// supply an instance.
    /// </summary>
    [Parameter] public YpologismosOrionAdeiasProgressDto YpologismosOrionAdeiasProgressDto { get; set; } = null!;
    /// <summary>
    /// Defaults to the current year. It seeds the Eti range and the Apo/Eos bounds written by
    /// OnSelectedEtosChanged.
    /// </summary>
    [Parameter] public int SelectedEtos { get; set; } = DateTime.Now.Year;
    /// <summary>
    /// Invoked only after MazikosYpologismosOrionAction has been set on the request, so the parent
    /// can branch on it.
    /// </summary>
    [Parameter] public EventCallback OnStartClicked { get; set; }

    #endregion

    #region Services

    /// <summary>
    /// PairsHttpService provides the lookup lists loaded at initialization. The other two services
    /// load leave types and the employees whose contracts need a choice.
    /// </summary>
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
    [Inject] private EidosAdeiasHttpService EidosAdeiasHttpService { get; set; } = null!;
    [Inject] private OrioAdeiasHttpService OrioAdeiasHttpService { get; set; } = null!;

    #endregion

    #region Local Data

    /// <summary>
    /// Passed to ErgazomenosList with Length 10000, so the employee picker requests up to that many
    /// rows at once.
    /// </summary>
    public SubsetRequest? ErgazomenoiSubsetRequest { get; set; }
    public List<EidosSymvasisBaseDto>? EidiSymvasis { get; set; }
    public List<Pair<int, string>>? ErgasiaskesScheseis { get; set; }
    /// <summary>
    /// The year choices for the Eti combo box: twenty consecutive years, from ten before the
    /// initial SelectedEtos to nine after it.
    /// </summary>
    public List<Pair<int, string>>? Eti { get; set; }

    /// <summary>
    /// Re-evaluated on each access by matching the request's EidosAdeiasIdGiaYpologismo against
    /// EidiAdeias. It is null when nothing is selected, when the list is not loaded, or when the id
    /// is not in the current list, for example after a year change reloads the list without that
    /// type.
    /// </summary>
    public EidosAdeiasDto? SelectedEidosAdeias
    {
        get
        {
            return EidiAdeias?.FirstOrDefault(e => e.Id == MazikosYpologismosOrionRequestDto!.EidosAdeiasIdGiaYpologismo);
        }
    }

    /// <summary>
    /// True in single-employee mode (default for int? is null) or when the selected type's limits
    /// are computed automatically by default. In that case the year combo replaces the Apo/Eos
    /// pickers and the leave-type column widens from col-md-4 to col-md-6.
    /// </summary>
    private bool NaEmfanizetaiDropdownEton
    {
        get
        {
            return ErgazomenosId != default || (SelectedEidosAdeias is not null && SelectedEidosAdeias.TyposAdeias.OriaIsAftomataYpologizomenaByDefault());
        }
    }

    /// <summary>
    /// Both collections are replaced with new instances in OnParametersSet rather than updated in
    /// place, so the grids bound to them receive a fresh object.
    /// </summary>
    public ObservableCollection<OrioAdeiasErgazomenouError> CalculationErrorsObservable { get; set; } = new();
    public ObservableCollection<EidosAdeiasOrioDto> SuccessfulOriaEnergeiasObservable { get; set; } = new();

    /// <summary>
    /// Employees with contracts that start in the selected year. A non-empty collection makes
    /// BuildRenderTree show the contract-choice table before the run starts.
    /// </summary>
    public ObservableCollection<ErgazomenosProsopikoMeSymvaseisDto> ErgazomenoiMeSymvaseisPouKsekinaneStoIdioEtos { get; set; } = new();

    /// <summary>
    /// Index 0 is the parameters tab. The footer buttons render only on that tab, and choosing
    /// employees switches back to it.
    /// </summary>
    public int ActiveTabIndex { get; set; } = 0;

    #endregion

    #region Copmuted Properties

    /// <summary>
    /// Integer percentage: for example, 37 done of 120 total gives 3700 / 120 = 30. It is only
    /// rendered when SynoloEggrafon is greater than zero, so the division never sees a zero
    /// total on that path. Reading it elsewhere would throw.
    /// </summary>
    public int ProgressBarValue => YpologismosOrionAdeiasProgressDto.YpologismenesEggrafes * 100 / YpologismosOrionAdeiasProgressDto.SynoloEggrafon;

    #endregion

    /// <summary>
    /// The order matters. Eti is built from the initial SelectedEtos before any await, and the
    /// lookups load before OnSelectedEtosChanged writes the year bounds into the request and loads
    /// the leave types that SelectedEidosAdeias depends on.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // For a starting year Y, Enumerable.Range(Y - 10, 20) yields Y-10 through Y+9, each paired
        // with its own text.
        Eti = Enumerable.Range(SelectedEtos - 10, 20).Select(x => new Pair<int, string>(x, x.ToString())).ToList();

        ErgazomenoiSubsetRequest = new()
        {
            Length = 10000
        };

        // The contract-type list may come from a cache. The working-relation pairs are requested
        // by the enum's name.
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
        ErgasiaskesScheseis = await PairsHttpService.GetEnumPairs(nameof(SchesiErgasias));

        // Overwrites any Apo/Eos the parent placed on the request with the first and last day of
        // SelectedEtos.
        await OnSelectedEtosChanged(SelectedEtos);
        await GetErgazomenousMeSymvaseisPouKsekinanStoIdioEtos();
    }

    /// <summary>
    /// Calls the server only when at least one employee id and a leave type are set on the request.
    /// If not, or if the call returns null, the previous collection stays as it was.
    /// </summary>
    private async Task GetErgazomenousMeSymvaseisPouKsekinanStoIdioEtos()
    {
        if (MazikosYpologismosOrionRequestDto?.ErgazomenoiIds?.Any() == true && MazikosYpologismosOrionRequestDto?.EidosAdeiasIdGiaYpologismo != null)
        {
            // The whole request is sent, so the result reflects the current year bounds, leave
            // type and employee ids.
            var result = await OrioAdeiasHttpService.GetErgazomenousMeSymvaseisPouKsekinaneStoIdioEtos(MazikosYpologismosOrionRequestDto);

            if (result != null)
            {
                // A new ObservableCollection is assigned, so the contract grid rebinds to the new
                // rows.
                ErgazomenoiMeSymvaseisPouKsekinaneStoIdioEtos = new(result);
            }
        }
    }

    /// <summary>
    /// Runs on every parameter update. While a run is in progress nothing is copied and the grids
    /// keep their earlier contents. Once it completes or stops, both lists are copied; a null
    /// CalculationErrors or SavedOria would make the collection constructor throw.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (YpologismosOrionAdeiasProgressDto?.YpologismosCompleted == true || YpologismosOrionAdeiasProgressDto?.HasStoppingError == true)
        {
            CalculationErrorsObservable = new(YpologismosOrionAdeiasProgressDto.CalculationErrors);
            SuccessfulOriaEnergeiasObservable = new(YpologismosOrionAdeiasProgressDto.SavedOria);
        }
    }

    /// <summary>
    /// A cleared combo box passes null, which makes the refresh below skip the server call.
    /// </summary>
    private async Task OnEidosAdeiasChanged(int? eidosAdeiasId)
    {
        MazikosYpologismosOrionRequestDto!.EidosAdeiasIdGiaYpologismo = eidosAdeiasId;

        await GetErgazomenousMeSymvaseisPouKsekinanStoIdioEtos();
    }

    /// <summary>
    /// Changing the year rewrites the request's range to the first and last day of that year. It
    /// then reloads the leave types suited to limit entry and refreshes the contract-choice list
    /// for the new year.
    /// </summary>
    private async Task OnSelectedEtosChanged(int etos)
    {
        SelectedEtos = etos;
        MazikosYpologismosOrionRequestDto!.Apo = new DateTime(SelectedEtos, 1, 1);
        MazikosYpologismosOrionRequestDto!.Eos = new DateTime(SelectedEtos, 12, 31);

        if (ErgazomenosId != null)
        {
            // The reference date is the first day of the chosen year, or the current moment if the
            // chosen year is the current one. It is passed only in single-employee mode, so the
            // server can filter leave types for that employee at that date.
            DateTime referenceDateTime = new DateTime(SelectedEtos, 1, 1);
            if (DateTime.Now.Year == SelectedEtos)
            {
                referenceDateTime = DateTime.Now;
            }

            EidiAdeias = await EidosAdeiasHttpService.GetEidiAdeiasKatalliliaGiaEisagogiSeOrio(ErgazomenosId.Value, referenceDateTime);
        }
        else
        {
            // In batch mode the parameterless overload is used, so the list does not depend on the
            // chosen year.
            EidiAdeias = await EidosAdeiasHttpService.GetEidiAdeiasKatalliliaGiaEisagogiSeOrio();
        }

        await GetErgazomenousMeSymvaseisPouKsekinanStoIdioEtos();
    }

    /// <summary>
    /// Invoked by ErgazomenosList when selection finishes. A null list becomes an empty id list, so
    /// the request never carries null ids from here.
    /// </summary>
    private async Task OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto>? ergazomenoi)
    {
        MazikosYpologismosOrionRequestDto!.ErgazomenoiIds = ergazomenoi?.Select(e => e.Id).ToList() ?? new();

        await GetErgazomenousMeSymvaseisPouKsekinanStoIdioEtos();

        // Returns to the parameters tab because the action buttons render only when ActiveTabIndex
        // is 0.
        ActiveTabIndex = 0;
    }

    /// <summary>
    /// Returns the contract UniqueId stored for this employee, or null when there is no request or
    /// no entry; the row's combo box then shows its placeholder.
    /// </summary>
    private string? GetErgazomenosSymvasiSelection(int ergId)
    {
        if (MazikosYpologismosOrionRequestDto == null)
        {
            return null;
        }

        if (MazikosYpologismosOrionRequestDto!.ErgazomenoiSymvaseisSelections.TryGetValue(ergId, out var symvasiMeStoicheioUniqueId))
        {
            return symvasiMeStoicheioUniqueId;
        }

        return null;
    }

    /// <summary>
    /// Inserts or overwrites the employee's entry in ErgazomenoiSymvaseisSelections, keyed by
    /// employee id. The value is stored as received, so clearing the combo box keeps the key and
    /// does not remove it.
    /// </summary>
    private void OnSymvasiSelectionChanged(ErgazomenosProsopikoMeSymvaseisDto itm, string symvasiMeStoicheioUniqueId)
    {
        if (MazikosYpologismosOrionRequestDto == null)
        {
            return;
        }

        if (MazikosYpologismosOrionRequestDto.ErgazomenoiSymvaseisSelections.ContainsKey(itm.Id))
        {
            MazikosYpologismosOrionRequestDto.ErgazomenoiSymvaseisSelections[itm.Id] = symvasiMeStoicheioUniqueId;
        }
        else
        {
            MazikosYpologismosOrionRequestDto.ErgazomenoiSymvaseisSelections.Add(itm.Id, symvasiMeStoicheioUniqueId);
        }
    }

    /// <summary>
    /// Each button handler sets MazikosYpologismosOrionAction on the shared request before invoking
    /// OnStartClicked; the parent learns which button was pressed only through that field.
    /// </summary>
    private async void OnDimiourgiaClicked()
    {
        MazikosYpologismosOrionRequestDto!.MazikosYpologismosOrionAction = MazikosYpologismosOrionAction.DimiourgiaOrion;

        await OnStartClicked.InvokeAsync();
    }

    /// <summary>
    /// Reachable only when the selected leave type allows creation with carry-over, because
    /// RenderFooter draws this button only then.
    /// </summary>
    private async void OnDimiourgiaMeMetaforaApoProigoumenoEtosClicked()
    {
        MazikosYpologismosOrionRequestDto!.MazikosYpologismosOrionAction = MazikosYpologismosOrionAction.DimiourgiaOrionMeMetaforaApoProigoumenoEtos;

        await OnStartClicked.InvokeAsync();
    }

    /// <summary>
    /// Always offered before a run starts, whatever leave type is selected.
    /// </summary>
    private async void OnEnimerosiYparxontonClicked()
    {
        MazikosYpologismosOrionRequestDto!.MazikosYpologismosOrionAction = MazikosYpologismosOrionAction.EnimerosiYparxontonOrion;

        await OnStartClicked.InvokeAsync();
    }

    /// <summary>
    /// Drawn only when the selected leave type allows carry-over of the remaining balance.
    /// </summary>
    private async void OnMetaforaClicked()
    {
        MazikosYpologismosOrionRequestDto!.MazikosYpologismosOrionAction = MazikosYpologismosOrionAction.MetaforaYpoloipouKanonikisApoProigoumemenoEtos;

        await OnStartClicked.InvokeAsync();
    }

    #region Rendering

    /// <summary>
    /// Before a run starts it shows the info block, the tabs and possibly the contract-choice
    /// table. After it starts it shows progress, saved limits (batch mode only) and errors. Each
    /// Render* method uses its own band of sequence numbers so the renderer's diff can match frames
    /// across renders, including frames emitted conditionally.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body");

        // Once YpologismosStarted is true, the info block and the parameter and employee tabs are
        // removed, so the request can no longer be edited from this view.
        if (!YpologismosOrionAdeiasProgressDto.YpologismosStarted)
        {
            RenderPlirofories(builder);
            RenderTabs(builder);
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "d-flex flex-column align-items-center justify-content-center");

        // Contract choices matter only before the run starts, so the table disappears as soon as
        // YpologismosStarted is true.
        if (ErgazomenoiMeSymvaseisPouKsekinaneStoIdioEtos?.Any() == true && YpologismosOrionAdeiasProgressDto?.YpologismosStarted != true)
        {
            RenderEpilogiSymvaseon(builder);
        }

        if (YpologismosOrionAdeiasProgressDto is not null && YpologismosOrionAdeiasProgressDto.YpologismosStarted)
        {
            RenderProodos(builder);

            // In single-employee mode the saved-limits grid is never shown, even when SavedOria
            // has rows.
            if (SuccessfulOriaEnergeiasObservable?.Any() == true && ErgazomenosId == null)
            {
                RenderEpitychimenoi(builder);
            }

            if (CalculationErrorsObservable?.Any() == true)
            {
                RenderSfalmata(builder);
            }
        }

        // Closes the centered flex container and then the card body. The footer is emitted inside
        // the outer card div, which closes last.
        builder.CloseElement();
        builder.CloseElement();

        // On the employees tab no footer is emitted, so a run can only start from the parameters
        // tab. After a run starts the footer still renders, but RenderFooter leaves it without
        // buttons.
        if (ActiveTabIndex == 0)
        {
            RenderFooter(builder);
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Static guidance. The three leave-type names in the first bullet come from the TyposAdeias
    /// enum descriptions, so they follow any change to those descriptions.
    /// </summary>
    private void RenderPlirofories(RenderTreeBuilder builder)
    {
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "border border-info rounded d-flex align-items-center p-1 mb-2");
        builder.AddMarkupContent(12, "<i class=\"fas fa-info-circle text-info fa-3x\"></i>");
        builder.OpenElement(13, "div");
        builder.OpenElement(14, "ul");

        builder.OpenElement(15, "li");
        builder.AddMarkupContent(16, "Τα Όρια των Ειδών Αδείας τύπου ");
        builder.AddContent(17, EnumHelper.GetDescription(TyposAdeias.Leitourgiki));
        builder.AddContent(18, ", ");
        builder.AddContent(19, EnumHelper.GetDescription(TyposAdeias.Epimetrisi));
        builder.AddMarkupContent(20, " και ");
        builder.AddContent(21, EnumHelper.GetDescription(TyposAdeias.Esoteriki));
        builder.AddMarkupContent(22, " ορίζονται πάντα Ετησίως.");
        builder.CloseElement();

        builder.AddMarkupContent(23, "<li>Η 'ΔΗΜΙΟΥΡΓΙΑ ΟΡΙΩΝ' Θα Δημιουργήσει Όρια για το επιλεγμένο Είδος Αδείας μόνο εφ' όσον δεν υπάρχει 'Οριο για αυτό το Είδος Αδείας στο ίδιο διάστημα ή σε επικαλυπτόμενο.</li>");
        builder.AddMarkupContent(24, "<li>Η 'ΕΝΗΜΕΡΩΣΗ ΥΠΑΡΧΟΝΤΩΝ ΟΡΙΩΝ' Θα Ενημερώσει τις Ημέρες και των Ορίων που ξεκινάνε από την Ημερομηνία Από της Φόρμας ή την Αρχή του Έτους σε περίπτωση που το Όριο του επιλεγμένο Είδος ορίζεται μόνο Ετησίως.</li>");

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The tab index is bound two ways: the strip receives ActiveTabIndex and writes user changes
    /// back through the callback, so code that sets ActiveTabIndex also moves the visible tab.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikTabStrip>(30);
        builder.AddAttribute(31, "ActiveTabIndex", ActiveTabIndex);
        builder.AddAttribute(32, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, index => ActiveTabIndex = index));
        builder.AddAttribute(33, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<TabStripTab>(34);
            tabs.AddAttribute(35, "Title", "Παράμετροι");
            tabs.AddAttribute(36, "ChildContent", (RenderFragment)RenderParametroi);
            tabs.CloseComponent();

            // Picking employees is only meaningful in batch mode, so the second tab exists only
            // when ErgazomenosId is null.
            if (ErgazomenosId == null)
            {
                tabs.OpenComponent<TabStripTab>(37);
                tabs.AddAttribute(38, "Title", "Εργαζόμενοι");
                tabs.AddAttribute(39, "ChildContent", (RenderFragment)RenderErgazomenoi);
                tabs.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the parameter form from the request object directly. The leave-type combo box, the
    /// year combo box or Apo/Eos pickers, the optional day-override input and the selected-employee
    /// count all read from and write to MazikosYpologismosOrionRequestDto.
    /// </summary>
    private void RenderParametroi(RenderTreeBuilder builder)
    {
        builder.OpenElement(40, "section");
        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "row");
        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "col-12");

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "row");

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "form-group " + (NaEmfanizetaiDropdownEton ? "col-md-6" : "col-md-4"));
        builder.AddMarkupContent(49, "<label>Είδος Αδείας</label>");
        builder.OpenComponent<TelerikComboBox<EidosAdeiasDto, int?>>(50);
        builder.AddAttribute(51, "Class", "w-100");
        builder.AddAttribute(52, "Filterable", true);
        builder.AddAttribute(53, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(54, "Data", EidiAdeias);
        builder.AddAttribute(55, "Value", MazikosYpologismosOrionRequestDto!.EidosAdeiasIdGiaYpologismo);
        // Routes through OnEidosAdeiasChanged instead of a plain assignment so the contract-choice
        // list is refreshed for the new type.
        builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnEidosAdeiasChanged));
        builder.AddAttribute(57, "ValueField", "Id");
        builder.AddAttribute(58, "TextField", "Perigrafi");
        builder.AddAttribute(59, "Placeholder", "Επιλογή...");
        builder.AddAttribute(60, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();

        // Automatic types and single-employee mode work on whole years, chosen here. Otherwise the
        // user edits Apo and Eos freely.
        if (NaEmfanizetaiDropdownEton)
        {
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "form-group col-md-6");
            builder.AddMarkupContent(63, "<label>Έτος</label>");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(64);
            builder.AddAttribute(65, "Class", "w-100");
            builder.AddAttribute(66, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(67, "Data", Eti);
            builder.AddAttribute(68, "ValueField", "Key");
            builder.AddAttribute(69, "TextField", "Value");
            builder.AddAttribute(70, "Placeholder", "Επιλογή...");
            builder.AddAttribute(71, "ClearButton", false);
            builder.AddAttribute(72, "Filterable", true);
            builder.AddAttribute(73, "Value", SelectedEtos);
            // Goes through OnSelectedEtosChanged, which also rewrites Apo/Eos and reloads
            // EidiAdeias, so the selected type may drop out of the new list.
            builder.AddAttribute(74, "ValueChanged", EventCallback.Factory.Create<int>(this, OnSelectedEtosChanged));
            builder.AddAttribute(75, "ValueExpression", (Expression<Func<int>>)(() => SelectedEtos));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "form-group col-md-4");
            builder.AddMarkupContent(78, "<label>Από</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(79);
            builder.AddAttribute(80, "Value", MazikosYpologismosOrionRequestDto.Apo);
            // The date pickers write straight into the request and do not trigger a refresh of the
            // contract-choice list, unlike year changes.
            builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => MazikosYpologismosOrionRequestDto!.Apo = value));
            builder.AddAttribute(82, "ValueExpression", (Expression<Func<DateTime>>)(() => MazikosYpologismosOrionRequestDto!.Apo));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "form-group col-md-4");
            builder.AddMarkupContent(85, "<label>Έως</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(86);
            builder.AddAttribute(87, "Value", MazikosYpologismosOrionRequestDto.Eos);
            builder.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => MazikosYpologismosOrionRequestDto!.Eos = value));
            builder.AddAttribute(89, "ValueExpression", (Expression<Func<DateTime>>)(() => MazikosYpologismosOrionRequestDto!.Eos));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.OpenElement(90, "div");
        builder.AddAttribute(91, "class", "row");

        // The day-override field appears only for a selected type whose limits are not computed
        // automatically; with no type selected it is hidden.
        if (SelectedEidosAdeias is not null && !SelectedEidosAdeias.TyposAdeias.OriaIsAftomataYpologizomenaByDefault())
        {
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "form-group col-md-12");
            builder.AddMarkupContent(94, "<label>Ημέρες Ορίου (ΘΑ ΠΑΡΑΚΑΜΨΕΙ ΤΙΣ ΗΜΕΡΕΣ ΠΟΥ ΟΡΙΖΟΝΤΑΙ ΣΤΟ ΚΑΘΕ ΕΙΔΟΣ ΑΔΕΙΑΣ)</label>");
            builder.OpenElement(95, "input");
            builder.AddAttribute(96, "class", "form-control");
            builder.AddAttribute(97, "type", "number");
            // This is the expanded form of a bind: the value is formatted with the invariant
            // culture, and CreateBinder parses the changed text back into int?, so an empty box
            // yields null. SetUpdatesAttributeName lets the renderer keep the DOM value in step
            // with what the handler stored.
            builder.AddAttribute(98, "value", BindConverter.FormatValue(MazikosYpologismosOrionRequestDto.ImeresOriouOverride, CultureInfo.InvariantCulture));
            builder.AddAttribute(99, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int?>(value => MazikosYpologismosOrionRequestDto!.ImeresOriouOverride = value), MazikosYpologismosOrionRequestDto.ImeresOriouOverride, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        // Shows how many ids the request carries; the count is hidden when the list is null or
        // empty.
        if (MazikosYpologismosOrionRequestDto.ErgazomenoiIds?.Any() == true)
        {
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "form-group col-md-12 d-flex justify-content-center align-items-center mt-2");
            builder.AddMarkupContent(102, "<i class=\"fas fa-info-circle text-info fa-lg mr-1\"></i>");
            builder.OpenElement(103, "label");
            builder.AddMarkupContent(104, "Εχουν επιλεγεί ");
            builder.OpenElement(105, "b");
            builder.AddContent(106, MazikosYpologismosOrionRequestDto.ErgazomenoiIds.Count);
            builder.CloseElement();
            builder.AddMarkupContent(107, " Εργαζόμενοι στους οποίους θα εφαρμοστεί ");
            builder.AddMarkupContent(108, "<b>πιθανώς</b> ο Υπολογισμός Ορίων");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// A warning followed by ErgazomenosList in selection mode with reports hidden. The current ids
    /// go in, and a finished selection comes back through OnSelectedErgazomenoiChanged.
    /// </summary>
    private void RenderErgazomenoi(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(110, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i><span>Η Εκτέλεση της Ενέργειας επιτρέπεται μόνο όταν είστε στην Καρτέλα \"Παράμετροι\". Για να επιλέξετε Εργαζομένους πρέπει πατήσετε το κουμπί \"Ολοκλήρωση Επιλογής\" αφου επιλέξετε εσείς Εργαζομένους ή το κουμπί \"Επιλογή Όλων και Κλείσιμο\", το οποίο θα επιλέξει αυτόματα όλους τους διαθέσιμους Εργαζομένους.</span></div>");

        builder.OpenComponent<ErgazomenosList>(111);
        builder.AddAttribute(112, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
        builder.AddAttribute(113, "ShowReportsAndActions", false);
        builder.AddAttribute(114, "SelectedErgazomenoiIds", MazikosYpologismosOrionRequestDto!.ErgazomenoiIds);
        builder.AddAttribute(115, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, OnSelectedErgazomenoiChanged));
        builder.AddAttribute(116, "SubsetRequest", ErgazomenoiSubsetRequest);
        builder.CloseComponent();
    }

    /// <summary>
    /// Lists employees with more than one contract starting in SelectedEtos, with a combo box per
    /// row. Employees left without a choice are skipped by the calculation, as the warning text
    /// states. Rows come from the observable collection (GetDataFromBackend false), 100 per page.
    /// </summary>
    private void RenderEpilogiSymvaseon(RenderTreeBuilder builder)
    {
        builder.OpenElement(120, "div");
        builder.AddAttribute(121, "class", "alert alert-warning d-flex align-items-center col-12 my-1");
        builder.AddAttribute(122, "role", "alert");
        builder.AddMarkupContent(123, "<i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>");
        builder.OpenElement(124, "span");
        builder.AddMarkupContent(125, "Βρέθηκαν Εργαζόμενοι με περισσότερες από 1 Συμβάση που ξεκινάνε στο Έτος ");
        builder.AddContent(126, SelectedEtos);
        builder.AddMarkupContent(127, ". Πρέπει να επιλέξετε για ποιά σύμβαση θέλετε να εκτελεστεί ο υπολογισμός, διαφορετικά δε θα υπολογιστεί Όριο για το συγκεκριμένο Εργαζόμενο");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<EgDataTable<ErgazomenosProsopikoMeSymvaseisDto>>(128);
        builder.AddAttribute(129, "Class", "table-rows-sm");
        builder.AddAttribute(130, "Pageable", true);
        builder.AddAttribute(131, "SelectedPageSize", 100);
        builder.AddAttribute(132, "GetDataFromBackend", false);
        builder.AddAttribute(133, "GridObservableData", ErgazomenoiMeSymvaseisPouKsekinaneStoIdioEtos);
        builder.AddAttribute(134, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(135);
            columns.AddAttribute(136, "Title", "Εργαζόμενος");
            columns.AddAttribute(137, "Field", "Eponimo");
            // The grid passes each row as object, so the template casts it back to the row type
            // before building the navigation link.
            columns.AddAttribute(138, "Template", (RenderFragment<object>)(context => cell =>
            {
                var ergazomenos = (ErgazomenosProsopikoMeSymvaseisDto)context;

                cell.OpenComponent<ErgazomenosNavigation>(139);
                cell.AddAttribute(140, "ErgazomenosId", (int?)ergazomenos.Id);
                cell.AddAttribute(141, "Text", ergazomenos.GetErgazomenosDescription());
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(142);
            columns.AddAttribute(143, "Title", "Σύμβαση");
            columns.AddAttribute(144, "Sortable", false);
            columns.AddAttribute(145, "Filterable", false);
            columns.AddAttribute(146, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = (ErgazomenosProsopikoMeSymvaseisDto)context;

                // Each row's choices are that employee's own Symvaseis, keyed by UniqueId. The
                // current value is looked up in the request's dictionary on every render, so
                // stored choices survive paging and re-renders.
                cell.OpenComponent<TelerikComboBox<SymvasiMeStoicheioDto, string>>(147);
                cell.AddAttribute(148, "Class", "w-100");
                cell.AddAttribute(149, "Filterable", true);
                cell.AddAttribute(150, "FilterOperator", StringFilterOperator.Contains);
                cell.AddAttribute(151, "Data", item.Symvaseis);
                cell.AddAttribute(152, "Value", GetErgazomenosSymvasiSelection(item.Id));
                // The lambda captures this row's item, so the new value is stored under the
                // correct employee id.
                cell.AddAttribute(153, "ValueChanged", EventCallback.Factory.Create<string>(this, value => OnSymvasiSelectionChanged(item, value)));
                cell.AddAttribute(154, "ValueField", "UniqueId");
                cell.AddAttribute(155, "TextField", "DatesDescription");
                cell.AddAttribute(156, "Placeholder", "Επιλογή...");
                cell.AddAttribute(157, "ClearButton", true);
                cell.AddAttribute(158, "Enabled", true);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows one of three states. A completed run shows its message and returns early with no
    /// progress bar. A stopping error shows a failure line plus the message, and a running job
    /// shows the message alone. The bar follows only when SynoloEggrafon is positive.
    /// </summary>
    private void RenderProodos(RenderTreeBuilder builder)
    {
        if (YpologismosOrionAdeiasProgressDto.YpologismosCompleted)
        {
            builder.OpenElement(170, "div");
            builder.AddAttribute(171, "class", "my-2 d-flex flex-column");
            builder.AddMarkupContent(172, "<span style=\"font-weight:bold;font-size:1.3rem;\" class=\"d-flex align-items-center justify-content-center\"><i class=\"fas fa-check-circle text-success fa-3x mr-1\"></i> Ο Υπολογισμός ολοκληρώθηκε</span>");
            builder.OpenElement(173, "div");
            builder.AddAttribute(174, "class", "m-1");
            builder.AddAttribute(175, "style", "font-size:1.2rem;");
            builder.AddContent(176, YpologismosOrionAdeiasProgressDto.Message);
            builder.CloseElement();
            builder.CloseElement();
            // Because a completed run returns here, the progress bar below always receives false
            // for HasFinished.
            return;
        }

        if (YpologismosOrionAdeiasProgressDto.HasStoppingError)
        {
            builder.OpenElement(177, "div");
            builder.AddAttribute(178, "class", "my-2");
            builder.OpenElement(179, "span");
            builder.AddAttribute(180, "style", "font-weight:bold");
            builder.AddAttribute(181, "class", "d-flex align-items-center");
            builder.AddMarkupContent(182, "<i class=\"fas fa-times-circle text-danger fa-3x mr-1\"></i> Ο Υπολογισμός Απέτυχε. ");
            builder.AddContent(183, YpologismosOrionAdeiasProgressDto.Message);
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(184, "div");
            builder.AddAttribute(185, "class", "m-1");
            builder.AddAttribute(186, "style", "font-size:1.2rem;");
            builder.AddContent(187, YpologismosOrionAdeiasProgressDto.Message);
            builder.CloseElement();
        }

        // This guard keeps ProgressBarValue from dividing by zero. For example, 45 of 60 records
        // gives 4500 / 60 = 75.
        if (YpologismosOrionAdeiasProgressDto.SynoloEggrafon > 0)
        {
            builder.OpenElement(188, "div");
            builder.AddAttribute(189, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(190);
            builder.AddAttribute(191, "Value", ProgressBarValue);
            builder.AddAttribute(192, "HasFinished", YpologismosOrionAdeiasProgressDto.YpologismosCompleted);
            builder.AddAttribute(193, "HasError", YpologismosOrionAdeiasProgressDto.HasStoppingError);
            builder.AddAttribute(194, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.AddMarkupContent(195, "Υπολογισμός Ορίων Αδειών");
            }));
            builder.AddAttribute(196, "InfoTemplate", (RenderFragment)(info =>
            {
                info.OpenElement(197, "span");
                info.AddAttribute(198, "style", "font-weight:bold");
                info.AddContent(199, YpologismosOrionAdeiasProgressDto.YpologismenesEggrafes);
                info.CloseElement();
                info.AddMarkupContent(200, " από ");
                info.OpenElement(201, "span");
                info.AddAttribute(202, "style", "font-weight:bold");
                info.AddContent(203, YpologismosOrionAdeiasProgressDto.SynoloEggrafon);
                info.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// A grid of the limits saved by the run, read from SuccessfulOriaEnergeiasObservable, 25 per
    /// page, with Excel export. Each row links to its employee by ErgazomenosId.
    /// </summary>
    private void RenderEpitychimenoi(RenderTreeBuilder builder)
    {
        builder.OpenElement(210, "div");
        builder.AddAttribute(211, "class", "card");
        builder.AddMarkupContent(212, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-user mr-1\"></i> Επιτυχημένοι Εργαζόμενοι Ενέργειας</h4></div>");
        builder.OpenElement(213, "div");
        builder.AddAttribute(214, "class", "card-body");

        builder.OpenComponent<EgDataTable<EidosAdeiasOrioDto>>(215);
        builder.AddAttribute(216, "Class", "table-rows-sm");
        builder.AddAttribute(217, "Pageable", true);
        builder.AddAttribute(218, "SelectedPageSize", 25);
        builder.AddAttribute(219, "GetDataFromBackend", false);
        builder.AddAttribute(220, "ExcelExportEnabled", true);
        // The file name is built on every render from the current tick count, so each render
        // produces a new name.
        builder.AddAttribute(221, "ExcelExportFileName", $"mazikiDimiourgiaOrion_SuccessfulErgazomenoi_{DateTime.Now.Ticks}");
        builder.AddAttribute(222, "GridObservableData", SuccessfulOriaEnergeiasObservable);
        builder.AddAttribute(223, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(224);
            columns.AddAttribute(225, "Title", "Εργαζόμενος");
            columns.AddAttribute(226, "Field", "ErgazomenosFullPerigrafi");
            columns.AddAttribute(227, "Template", (RenderFragment<object>)(context => cell =>
            {
                var orio = (EidosAdeiasOrioDto)context;

                cell.OpenComponent<ErgazomenosNavigation>(228);
                cell.AddAttribute(229, "ErgazomenosId", (int?)orio.ErgazomenosId);
                cell.AddAttribute(230, "Text", orio.ErgazomenosFullPerigrafi);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// A grid of per-employee calculation errors with Excel export. The employee cell stays empty
    /// for errors that have no ErgazomenosId, and the message cell shows an icon before
    /// ErrorMessage.
    /// </summary>
    private void RenderSfalmata(RenderTreeBuilder builder)
    {
        builder.OpenElement(240, "div");
        builder.AddAttribute(241, "class", "card");
        builder.AddMarkupContent(242, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-chalkboard-teacher mr-1\"></i> Σφάλματα Υπολογισμού</h4></div>");
        builder.OpenElement(243, "div");
        builder.AddAttribute(244, "class", "card-body");

        builder.OpenComponent<EgDataTable<OrioAdeiasErgazomenouError>>(245);
        builder.AddAttribute(246, "Class", "table-rows-sm");
        builder.AddAttribute(247, "Pageable", true);
        builder.AddAttribute(248, "SelectedPageSize", 25);
        builder.AddAttribute(249, "GetDataFromBackend", false);
        builder.AddAttribute(250, "ExcelExportEnabled", true);
        builder.AddAttribute(251, "ExcelExportFileName", $"mazikiDimiourgiaOrion_{DateTime.Now.Ticks}");
        builder.AddAttribute(252, "GridObservableData", CalculationErrorsObservable);
        builder.AddAttribute(253, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(254);
            columns.AddAttribute(255, "Title", "Εργαζόμενος");
            // Sorting and filtering on this column use the raw id, while the cell shows the
            // employee's description.
            columns.AddAttribute(256, "Field", "ErgazomenosId");
            columns.AddAttribute(257, "Template", (RenderFragment<object>)(context => cell =>
            {
                var error = (OrioAdeiasErgazomenouError)context;

                if (error.ErgazomenosId.HasValue)
                {
                    cell.OpenComponent<ErgazomenosNavigation>(258);
                    cell.AddAttribute(259, "ErgazomenosId", (int?)error.ErgazomenosId.Value);
                    cell.AddAttribute(260, "Text", error.ErgazomenosDescription);
                    cell.CloseComponent();
                }
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(261);
            columns.AddAttribute(262, "Title", "Σφάλμα");
            columns.AddAttribute(263, "Field", "ErrorMessage");
            columns.AddAttribute(264, "Template", (RenderFragment<object>)(context => cell =>
            {
                var errorMessage = ((OrioAdeiasErgazomenouError)context).ErrorMessage;

                cell.AddMarkupContent(265, "<i class=\"fas fa-exclamation-circle text-danger\"></i> ");
                cell.AddContent(266, errorMessage);
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the action buttons only before a run starts. Creation and update are always offered.
    /// The two carry-over buttons depend on flags of the selected type, so with no type selected
    /// only the first two appear. Each button's label is the description of its action enum value.
    /// </summary>
    private void RenderFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(280, "div");
        builder.AddAttribute(281, "class", "card-footer mt-2");
        builder.OpenElement(282, "div");
        builder.AddAttribute(283, "class", "d-flex align-items-center justify-content-center");

        // After a run starts the footer's wrapper divs are still emitted, but empty, so no second
        // run can start from here.
        if (!YpologismosOrionAdeiasProgressDto.YpologismosStarted)
        {
            builder.OpenElement(284, "div");
            builder.AddAttribute(285, "class", "d-flex align-items-center");

            builder.OpenElement(286, "button");
            builder.AddAttribute(287, "class", "btn btn-primary mb-0 text-uppercase");
            builder.AddAttribute(288, "type", "button");
            builder.AddAttribute(289, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDimiourgiaClicked));
            builder.AddMarkupContent(290, "<i class=\"fas fa-plus\"></i> ");
            builder.AddContent(291, EnumHelper.GetDescription(MazikosYpologismosOrionAction.DimiourgiaOrion));
            builder.CloseElement();

            if (SelectedEidosAdeias?.EpitrepetaiDimiourgiaOrionMeMetaforaYpoloipou == true)
            {
                builder.OpenElement(292, "button");
                builder.AddAttribute(293, "class", "btn btn-primary mb-0 ml-1 text-uppercase");
                builder.AddAttribute(294, "type", "button");
                builder.AddAttribute(295, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDimiourgiaMeMetaforaApoProigoumenoEtosClicked));
                builder.AddMarkupContent(296, "<i class=\"fas fa-plus\"></i> ");
                builder.AddContent(297, EnumHelper.GetDescription(MazikosYpologismosOrionAction.DimiourgiaOrionMeMetaforaApoProigoumenoEtos));
                builder.CloseElement();
            }

            builder.OpenElement(298, "button");
            builder.AddAttribute(299, "class", "btn btn-primary mb-0 ml-1 text-uppercase");
            builder.AddAttribute(300, "type", "button");
            builder.AddAttribute(301, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEnimerosiYparxontonClicked));
            builder.AddMarkupContent(302, "<i class=\"fas fa-edit\"></i> ");
            builder.AddContent(303, EnumHelper.GetDescription(MazikosYpologismosOrionAction.EnimerosiYparxontonOrion));
            builder.CloseElement();

            if (SelectedEidosAdeias?.EpitrepetaiMetaforaYpoloipou == true)
            {
                builder.OpenElement(304, "button");
                builder.AddAttribute(305, "class", "btn btn-primary mb-0 ml-1 text-uppercase");
                builder.AddAttribute(306, "type", "button");
                builder.AddAttribute(307, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnMetaforaClicked));
                builder.AddMarkupContent(308, "<i class=\"fas fa-angle-double-right\"></i> ");
                builder.AddContent(309, EnumHelper.GetDescription(MazikosYpologismosOrionAction.MetaforaYpoloipouKanonikisApoProigoumemenoEtos));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion
}
