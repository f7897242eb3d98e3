/*
 * Renders and drives a single detail page that either creates a new Apd archive record or edits an
 * existing one, chosen by whether the route supplies ApdArcheioId. OnInitializedAsync loads lookup
 * lists, then either fetches the record and its totals from ApdArcheiaHttpService or builds a new
 * Model with defaults taken from today's date. The page is drawn by hand in BuildRenderTree, split
 * into helper methods that each open their own region. Every user action calls the HTTP service
 * and then refreshes shared state: Model, the totals DTO and the child grid reached through
 * ArcheiaApdStoicheiaComponent. Flags such as IdToDelete and the two modal booleans decide which
 * dialogs show on the next render.
 */
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;

/// <summary>
/// Two routes map to this component. The Create route leaves ApdArcheioId null, and every
/// create-versus-edit branch in the class tests that parameter.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/ArcheiaApd/{ApdArcheioId:int}/")]
[Route("/m/ArcheiaApd/Create")]
public class ArcheiaApdDetail : ComponentBase
{
    /// <summary>
    /// Markup shown by both month tooltips. It is inserted as raw markup, so its tags render as
    /// HTML.
    /// </summary>
    private const string ApdMinasTooltip = "<p>Προσοχή! Αφορά το πεδίο <b>Ημ. που πάει ΑΠΔ</b> στον Υπολογισμό Μισθοδοσίας και όχι τον μήνα που υπολογίζουμε την Μισθοδοσία</p>";

    /// <summary>
    /// Starts true so the EgLoader in the form shows during the first render, which happens while
    /// OnInitializedAsync is still awaiting its lookups; it is set false once initialisation
    /// finishes.
    /// </summary>
    public bool IsLoading { get; set; } = true;
    /// <summary>
    /// Backing list for the payroll-group multiselect. It is written only through
    /// SelectedOmadesMisthodosias, so the serialised copy in Model stays in step with it.
    /// </summary>
    private List<int> selectedOmadesMisthodosias;

    [Parameter]
    public int? ApdArcheioId { get; set; }

    [Inject]
    public ApdArcheiaHttpService ArcheiaApdHttpService
    {
        get; set;
    }

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService
    {
        get; set;
    }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService
    {
        get; set;
    }

    [Inject]
    public NavigationManager NavManager
    {
        get; set;
    }

    /// <summary>
    /// While true, RenderDialogs adds the import modal to the tree. While false the modal and its
    /// child component are not rendered at all.
    /// </summary>
    public bool EisagogiMisthodosionModalOpen { get; set; }
    /// <summary>
    /// Becomes the Visible flag of the recalculation confirmation dialog. The dialog's cancel
    /// handler and the end of RecalcDataInApdArcheio both reset it.
    /// </summary>
    public bool RecalcDataInApdArcheioModalOpen { get; set; }

    /// <summary>
    /// Fields are editable only when the record is not locked and it is either unsaved (Id 0) or
    /// the child grid holds no rows. Before the child reference is captured, or while its data is
    /// null, the null-conditional chain counts the grid as empty. For example, a saved unlocked
    /// record whose grid has 3 rows gives false. OnDataLoaded therefore re-renders the page once
    /// the child loads, so the disabled states update.
    /// </summary>
    public bool IsEditEnabled
    {
        get
        {
            return !Model.IsArcheioKleidomeno
                && (Model.Id == 0
                    || ArcheiaApdStoicheiaComponent?.Subset?.Data == null
                    || ArcheiaApdStoicheiaComponent.Subset.Data.Length == 0);
        }
    }

    /// <summary>
    /// Starts as an empty DTO rather than null, so a render that happens before initialisation
    /// completes can read its properties. It is then replaced by the fetched record, the defaults
    /// built for a new record, or the server's response after a save.
    /// </summary>
    public ApdArcheioDto Model { get; set; } = new ApdArcheioDto();
    /// <summary>
    /// Holds the six totals shown in the totals section. It starts empty so the section can render
    /// before FillArcheioApdSums returns.
    /// </summary>
    public ArcheioApdSumsDetailDto ArcheioApdSumsDetailDto { get; set; } = new ArcheioApdSumsDetailDto();
    /// <summary>
    /// Null keeps the error grid hidden. OnGetExportApdArcheioSfalmataClicked fills it, and an
    /// empty list still shows the grid with no rows.
    /// </summary>
    public List<ApdSfalma> Sfalmata { get; set; }

    /// <summary>
    /// When it holds a value, the delete confirmation dialog is visible. The footer's delete button
    /// sets it to Model.Id, cancelling clears it, and DeleteRow uses it and then clears it.
    /// </summary>
    public int? IdToDelete { get; set; }

    /// <summary>
    /// Lookup lists of enum descriptions built in OnInitializedAsync. Each pair holds a nullable
    /// enum key and its display text, and the combo boxes bind to them through the Key and Value
    /// fields.
    /// </summary>
    public List<Pair<ApdPeriodosDilosis?, string>> ApdPeriodoiDilosis { get; set; }
    public List<Pair<ApdKatigoria?, string>> ApdEidoiTameiou { get; set; }

    public List<Pair<ApdTyposDilosis?, string>> ApdTypoiDilosis { get; set; }

    /// <summary>
    /// Payroll-group options fetched from PairsMisthodosiaHttpService. Their int keys are the
    /// values the multiselect writes into SelectedOmadesMisthodosias.
    /// </summary>
    public List<Pair<int, string>> OmadesYpologismouMisthodosias { get; set; }
    /// <summary>
    /// Contract-type options. The multiselect uses their Id as the value and Perigrafi as the
    /// display text.
    /// </summary>
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

    /// <summary>
    /// Keeps the list for the UI and also writes a serialised string form into
    /// Model.OmadesMisthodosiasIds. A save therefore sends the current selection without any extra
    /// step.
    /// </summary>
    public List<int> SelectedOmadesMisthodosias
    {
        get
        {
            return selectedOmadesMisthodosias;
        }
        set
        {
            selectedOmadesMisthodosias = value;
            Model.OmadesMisthodosiasIds = value.CreateStringApoListFiltronYpologismou();
        }
    }

    /// <summary>
    /// Backing list for the contract-type multiselect. Like the payroll groups, it is mirrored into
    /// Model by its property setter.
    /// </summary>
    private List<int> _selectedEidiSymvasisIds;

    /// <summary>
    /// The setter stores the list and serialises it into Model.EidiSymvasisIds. Any assignment,
    /// including the one made after loading a record, rewrites that Model field.
    /// </summary>
    public List<int> SelectedEidiSymvasisIds
    {
        get
        {
            return _selectedEidiSymvasisIds;
        }
        set
        {
            _selectedEidiSymvasisIds = value;
            Model.EidiSymvasisIds = value.CreateStringApoListFiltronYpologismou();
        }
    }

    /// <summary>
    /// The lookups are awaited first, because the form's combo boxes and multiselects need them.
    /// The record is then either loaded (edit route) or built with defaults (create route).
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        ApdPeriodoiDilosis = EnumHelper.GetDescriptionsListEnumNullable<ApdPeriodosDilosis>();
        ApdEidoiTameiou = EnumHelper.GetDescriptionsListEnumNullable<ApdKatigoria>();
        ApdTypoiDilosis = EnumHelper.GetDescriptionsListEnumNullable<ApdTyposDilosis>();
        OmadesYpologismouMisthodosias = await PairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();

        // For an existing record the record is loaded first, because FillArcheioApdSums reads
        // Model.Id, which InitDataApdArcheio sets.
        if (ApdArcheioId.HasValue)
        {
            await InitDataApdArcheio();
            await FillArcheioApdSums();
        }
        else
        {
            // A new record gets a description built from the current month name in the current
            // culture, plus today's date as submission date. TyposEngrafis is fixed to "1".
            Model = new ApdArcheioDto()
            {
                TyposEngrafis = "1",
                Perigrafi = $"ΑΠΔ μηνός {DateTime.Now.ToString("MMMM")}",
                HmerominiaYpobolis = DateTime.Now.Date
            };
            // The year and month range starts as the submission date's own month, e.g. a
            // submission dated in month 3 gives ApoMina = EosMina = 3. Together with the monthly
            // period this gives a one-month range.
            Model.ApoEtos = Model.HmerominiaYpobolis.Year;
            Model.EosEtos = Model.HmerominiaYpobolis.Year;
            Model.ApoMina = Model.HmerominiaYpobolis.Month;
            Model.EosMina = Model.HmerominiaYpobolis.Month;
            // A new record starts with the monthly period. Because the period combo box is always
            // disabled, this choice also keeps the Eos fields mirrored from the Apo fields by the
            // change handlers below.
            Model.ApdPeriodosDilosis = ApdPeriodosDilosis.Miniaia;
            Model.TyposDilosis = ApdTyposDilosis.KanonikiAPD;
        }

        IsLoading = false;
    }

    /// <summary>
    /// Replaces Model with the server copy, then rebuilds both multiselect lists from the
    /// serialised id strings stored on it. Going through the property setters also writes those
    /// strings back into the new Model.
    /// </summary>
    private async Task InitDataApdArcheio()
    {
        var apdArcheio = await ArcheiaApdHttpService.GetById(ApdArcheioId.Value);
        Model = apdArcheio;
        SelectedOmadesMisthodosias = Model.OmadesMisthodosiasIds.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiSymvasisIds = Model.EidiSymvasisIds.ExtractListApoFiltroYpologismou<int>();
    }

    /// <summary>
    /// Sends Model to Update or Create depending on the route. A non-null response replaces Model
    /// and navigates to the record's own URL; after a create that URL carries the new Id.
    /// Exceptions are caught and discarded, and the finally block clears IsLoading in every case.
    /// </summary>
    private async Task OnSaveClicked()
    {
        IsLoading = true;
        try
        {
            // The route parameter, not Model.Id, decides between update and create.
            if (ApdArcheioId.HasValue)
            {
                var response = await ArcheiaApdHttpService.Update(Model);

                if (response != null)
                {
                    Model = response;
                    NavManager.NavigateTo($"/m/ArcheiaApd/{ApdArcheioId}", false);
                }
            }
            else
            {
                var response = await ArcheiaApdHttpService.Create(Model);
                if (response != null)
                {
                    Model = response;
                    // Model.Id is read after Model has been replaced by the response, so the URL
                    // uses the Id the server assigned.
                    NavManager.NavigateTo($"/m/ArcheiaApd/{Model.Id}", false);
                }
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Fetches the error list for the current record. Sfalmata is cleared first, so the grid
    /// disappears while the request runs; if the call throws, it stays null and the grid stays
    /// hidden.
    /// </summary>
    private async Task OnGetExportApdArcheioSfalmataClicked()
    {
        Sfalmata = null;
        IsLoading = true;
        try
        {
            Sfalmata = await ArcheiaApdHttpService.GetExportApdArcheioSfalmata(Model.Id);
        }
        catch (Exception)
        {
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Handles the change event of the start-year input. Text that does not parse as an int is
    /// ignored and Model keeps its old value. Under the monthly period, the end year is set to the
    /// same value, which is why the end-year input is disabled in that case.
    /// </summary>
    private void ApoEtosChanged(ChangeEventArgs _e)
    {
        var success = Int32.TryParse(_e.Value?.ToString(), out int monthVal);
        if (success)
        {
            Model.ApoEtos = monthVal;
            if (Model.ApdPeriodosDilosis == ApdPeriodosDilosis.Miniaia)
            {
                Model.EosEtos = monthVal; ;
            }
        }
    }

    /// <summary>
    /// OnChange handler of the start-month combo box, whose ValueChanged callback also sets
    /// ApoMina. Under the monthly period it copies the chosen month into EosMina, e.g. picking
    /// month 7 sets both ApoMina and EosMina to 7. A value that does not parse as an int, such as a
    /// cleared selection, changes nothing.
    /// </summary>
    private void ApoMinaChanged(Object val)
    {
        var success = Int32.TryParse(val?.ToString(), out int monthVal);
        if (success)
        {
            Model.ApoMina = monthVal; ;
            if (Model.ApdPeriodosDilosis == ApdPeriodosDilosis.Miniaia)
            {
                Model.EosMina = monthVal; ;
            }
        }
    }

    /// <summary>
    /// Runs only when the delete confirmation dialog is confirmed. It deletes the record by
    /// IdToDelete, clears the flag and returns to the list page; without a pending id it does
    /// nothing.
    /// </summary>
    private async Task DeleteRow()
    {
        if (IdToDelete != null)
        {
            await ArcheiaApdHttpService.Delete(IdToDelete.Value);
            IdToDelete = null;
            NavManager.NavigateTo("/m/ArcheiaApd", false);
        }
    }

    /// <summary>
    /// Asks the server to refresh the employee data stored in the record, then reloads the child
    /// grid and the totals. It assumes the child reference was captured, which happens once the
    /// details section has rendered.
    /// </summary>
    private async Task OnRefreshErgazomenoiDataClicked()
    {
        await ArcheiaApdHttpService.RefreshErgazomenoiData(Model.Id);
        ArcheiaApdStoicheiaComponent.ReloadGridData();
        await FillArcheioApdSums();

        StateHasChanged();
    }

    /// <summary>
    /// Unlinks payroll calculations from this record. The value -1 means every linked calculation,
    /// so its ids are collected from Model.YpologismoiMisthodosiasArxeiou; any other value unlinks
    /// just that id.
    /// </summary>
    private async Task OnYpologismoiMisthodosiasDeleted(int ypologismouMisthodosiasId)
    {
        var request = new DeletedYpologismousMisthodosiasInApdArcheioRequest()
        {
            ApdArcheioId = Model.Id
        };
        if (ypologismouMisthodosiasId == -1)
        {
            request.YpologismoiMisthodosiasIds = Model.YpologismoiMisthodosiasArxeiou.Select(x => x.YpologismosMisthodosiasId).ToList();
        }
        else
        {
            request.YpologismoiMisthodosiasIds = new List<int>() { ypologismouMisthodosiasId };
        }
        // After the server call the totals are fetched again. The local list is then changed the
        // same way, so the related-calculations tab shows the new state without the record being
        // reloaded.
        await ArcheiaApdHttpService.DeletedYpologismousMisthodosiasInApdArcheio(request);
        await FillArcheioApdSums();
        // For -1 the list is replaced with a new empty list; otherwise only the entry with the
        // matching calculation id is removed.
        if (ypologismouMisthodosiasId == -1)
        {
            Model.YpologismoiMisthodosiasArxeiou = new List<ApdArcheioYpologismosMisthodosiasDto>();
        }
        else
        {
            Model.YpologismoiMisthodosiasArxeiou.Remove(Model.YpologismoiMisthodosiasArxeiou.FirstOrDefault(y => y.YpologismosMisthodosiasId == ypologismouMisthodosiasId));
        }

        StateHasChanged();
        // The child grid is reloaded last, because its rows depend on the calculations just
        // unlinked.
        ArcheiaApdStoicheiaComponent.ReloadGridData();
    }

    /// <summary>
    /// Called by the recalculation confirmation dialog. The server rebuilds the record's data, then
    /// the child grid and the totals are reloaded and the dialog is closed. IsLoading brackets the
    /// whole sequence so the loader shows meanwhile.
    /// </summary>
    private async Task RecalcDataInApdArcheio()
    {
        var request = new AddYpologismousErgazomenonInApdArcheioRequest()
        {
            ApdArcheioId = Model.Id
        };
        IsLoading = true;
        await ArcheiaApdHttpService.RecalcDataInApdArcheio(request);
        ArcheiaApdStoicheiaComponent.ReloadGridData();
        await FillArcheioApdSums();
        RecalcDataInApdArcheioModalOpen = false;
        IsLoading = false;
    }

    /// <summary>
    /// Fetches the totals for Model.Id and re-renders. It is also passed to the child grid as
    /// OnRecalculateSynola, so edits made in the child update the totals section.
    /// </summary>
    private async Task FillArcheioApdSums()
    {
        ArcheioApdSumsDetailDto = await ArcheiaApdHttpService.GetSynolaPosaArcheiouApd(Model.Id);
        StateHasChanged();
    }

    /// <summary>
    /// Opens the import modal. RenderDialogs renders the modal only while this flag is true.
    /// </summary>
    private void OnEisagogiMisthodosionClicked()
    {
        EisagogiMisthodosionModalOpen = true;
    }

    private void OnRecalcDataInApdArcheioClicked()
    {
        RecalcDataInApdArcheioModalOpen = true;
    }

    /// <summary>
    /// Closes the import modal. It is used both as the modal's ModalClosed handler and as the first
    /// step of the completion handler.
    /// </summary>
    private void onCloseEisagogiMisthodosionClicked()
    {
        EisagogiMisthodosionModalOpen = false;
    }

    /// <summary>
    /// Runs when the import child reports completion. It closes the modal, then reloads Model from
    /// the server, because the import changes the linked calculations. After that the totals and
    /// the child grid are refreshed. The bool argument is not read.
    /// </summary>
    private async Task OnEpilogiKatastaseonMisthodosiasCompleted(bool reloadData)
    {
        onCloseEisagogiMisthodosionClicked();
        await InitDataApdArcheio();
        await FillArcheioApdSums();
        ArcheiaApdStoicheiaComponent.ReloadGridData();
    }

    /// <summary>
    /// Both export actions hand only the record id to the HTTP service; the page changes none of
    /// its own state.
    /// </summary>
    private async Task OnExportApdFileClicked()
    {
        await ArcheiaApdHttpService.ExportApdArcheio(Model.Id);
    }

    private async Task OnExportApdSynodeutikoFileClicked()
    {
        await ArcheiaApdHttpService.ExportApdSynodeutikoArcheio(Model.Id);
    }

    /// <summary>
    /// The Greek culture is created once per render and passed to RenderSynolo, so every total is
    /// formatted the same way. Each helper is wrapped in its own region, which gives it a separate
    /// sequence-number space; that lets every helper start numbering at 0 without clashing during
    /// diffing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var culture = CultureInfo.GetCultureInfo("el-GR");

        // The page title shows the record Id, which is 0 for a record not yet saved.
        if (Model != null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "ΑΠΔ ");
                title.AddContent(3, Model.Id);
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card");
        builder.OpenRegion(6);
        RenderHeader(builder);
        builder.CloseRegion();
        if (Model != null)
        {
            builder.OpenRegion(7);
            RenderForm(builder);
            builder.CloseRegion();
            builder.OpenRegion(8);
            RenderSynola(builder, culture);
            builder.CloseRegion();
            builder.OpenRegion(9);
            RenderFooter(builder);
            builder.CloseRegion();
        }
        builder.CloseElement();

        // The details card is rendered only for a saved record, because its tabs, child grid and
        // actions all need a real Id.
        if (Model != null && Model.Id > 0)
        {
            builder.OpenRegion(10);
            RenderLeptomereies(builder);
            builder.CloseRegion();
        }

        // The dialogs are rendered on every pass. Their own Visible flags, or the modal's open
        // flag, decide whether anything is shown.
        builder.OpenRegion(11);
        RenderDialogs(builder);
        builder.CloseRegion();
    }

    /// <summary>
    /// Draws the card header with a back link to the list and a title that depends on whether the
    /// route carries an id.
    /// </summary>
    private void RenderHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-header gradient-header d-flex py-1");
        builder.OpenElement(2, "a");
        builder.AddAttribute(3, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(4, "href", "/m/ArcheiaApd");
        builder.AddMarkupContent(5, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(6, "h4");
        builder.AddAttribute(7, "class", "card-title mr-auto my-auto");
        if (!ApdArcheioId.HasValue)
        {
            builder.AddMarkupContent(8, "<i class=\"ft-home mr-1\"></i> <span>Δημιουργία Αρχείου ΑΠΔ</span>");
        }
        else
        {
            builder.AddMarkupContent(9, "<span>Επεξεργασία Αρχείου ΑΠΔ</span>");
        }
        builder.CloseElement();
        // A null id is also not equal to 0, so this empty flex container is added on the create
        // route as well.
        if (ApdArcheioId != 0)
        {
            builder.AddMarkupContent(10, "<div class=\"d-flex align-items-center\"></div>");
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the editable form. Most inputs follow IsEditEnabled, so a locked record, or a saved
    /// record whose child grid has rows, becomes read-only.
    /// </summary>
    private void RenderForm(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-body");
        builder.OpenComponent<EgLoader>(2);
        builder.AddAttribute(3, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-group row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-md-9");
        builder.AddMarkupContent(8, "<label>Περιγραφή Αρχείου ΑΠΔ</label>");
        builder.OpenElement(9, "input");
        builder.AddAttribute(10, "class", "form-control w-100");
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "disabled", !IsEditEnabled);
        // A value attribute combined with a binder on onchange, marked by SetUpdatesAttributeName,
        // gives two-way binding. The browser updates the value attribute itself, and the binder
        // writes the new text into Model.
        builder.AddAttribute(13, "value", BindConverter.FormatValue(Model.Perigrafi));
        builder.AddAttribute(14, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-md-3");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "d-flex align-items-center");
        builder.OpenComponent<TelerikCheckBox<bool>>(19);
        builder.AddAttribute(20, "Id", "ElegxosSimfonaMeTiKatigoriaApdEidousSimvasis");
        builder.AddAttribute(21, "Enabled", IsEditEnabled);
        builder.AddAttribute(22, "Value", Model.ElegxosSimfonaMeTiKatigoriaApdEidousSimvasis);
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { Model.ElegxosSimfonaMeTiKatigoriaApdEidousSimvasis = value; }));
        builder.AddAttribute(24, "ValueExpression", (Expression<Func<bool>>)(() => Model.ElegxosSimfonaMeTiKatigoriaApdEidousSimvasis));
        builder.CloseComponent();
        builder.AddMarkupContent(25, "<label class=\"ml-1\">Έλεγχος κατ. ΑΠΔ σύμφωνα με ρυθμίσεις είδους σύμβασης</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "form-group row");
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "col-md-3");
        builder.AddMarkupContent(30, "<label>Κατηγορία ΑΠΔ</label>");
        builder.OpenRegion(31);
        // The category and declaration-type combo boxes bind the Key of each pair as the value and
        // its Value as the display text.
        RenderComboBox<Pair<ApdKatigoria?, string>, ApdKatigoria>(builder, ApdEidoiTameiou, "Key", "Value", IsEditEnabled,
            Model.ApdKatigoria, value => { Model.ApdKatigoria = value; }, () => Model.ApdKatigoria);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "col-md-3");
        builder.AddMarkupContent(34, "<label>Τύπος Δήλωσης</label>");
        builder.OpenRegion(35);
        RenderComboBox<Pair<ApdTyposDilosis?, string>, ApdTyposDilosis>(builder, ApdTypoiDilosis, "Key", "Value", IsEditEnabled,
            Model.TyposDilosis, value => { Model.TyposDilosis = value; }, () => Model.TyposDilosis);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "col-md-3");
        builder.AddMarkupContent(38, "<label>Περίοδος Δήλωσης</label>");
        builder.OpenRegion(39);
        // The period combo box is passed false for enabled, so the period can never be changed
        // here. It keeps whatever OnInitializedAsync or the loaded record set.
        RenderComboBox<Pair<ApdPeriodosDilosis?, string>, ApdPeriodosDilosis>(builder, ApdPeriodoiDilosis, "Key", "Value", false,
            Model.ApdPeriodosDilosis, value => { Model.ApdPeriodosDilosis = value; }, () => Model.ApdPeriodosDilosis);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "col-md-3");
        builder.AddMarkupContent(42, "<label>Αρ.Υποβολής</label>");
        // This input has no disabled attribute, so it stays editable regardless of IsEditEnabled.
        builder.OpenElement(43, "input");
        builder.AddAttribute(44, "class", "form-control w-100");
        builder.AddAttribute(45, "type", "text");
        builder.AddAttribute(46, "value", BindConverter.FormatValue(Model.ArithmosYpovolis));
        builder.AddAttribute(47, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.ArithmosYpovolis = value, Model.ArithmosYpovolis));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "form-group row");
        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "col-md-3");
        builder.AddMarkupContent(52, "<label>Από Έτος</label>");
        builder.OpenElement(53, "input");
        builder.AddAttribute(54, "class", "form-control w-100");
        builder.AddAttribute(55, "type", "text");
        // The start-year input uses its own change handler instead of a binder, so ApoEtosChanged
        // can mirror the value into EosEtos under the monthly period.
        builder.AddAttribute(56, "Value", Model.ApoEtos);
        builder.AddAttribute(57, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ApoEtosChanged));
        builder.AddAttribute(58, "disabled", !IsEditEnabled);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "class", "col-md-3");
        builder.AddMarkupContent(61, "<label>Εως Έτος</label>");
        builder.OpenElement(62, "input");
        builder.AddAttribute(63, "class", "form-control w-100");
        builder.AddAttribute(64, "type", "text");
        // The end year is disabled under the monthly period, because ApoEtosChanged keeps it equal
        // to the start year.
        builder.AddAttribute(65, "disabled", !IsEditEnabled || Model.ApdPeriodosDilosis == ApdPeriodosDilosis.Miniaia);
        builder.AddAttribute(66, "value", BindConverter.FormatValue(Model.EosEtos));
        builder.AddAttribute(67, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => Model.EosEtos = value, Model.EosEtos));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "col-md-3");
        builder.AddMarkupContent(70, "<label class=\"d-flex align-items-center\"> Από Μήνα <span class=\"ml-1 apo-mina\"><i class=\"fa-regular fa-circle-question\"></i></span></label>");
        builder.OpenRegion(71);
        RenderMinasTooltip(builder, "span.apo-mina");
        builder.CloseRegion();
        builder.OpenRegion(72);
        // The start month gets ApoMinaChanged as an extra OnChange handler, which mirrors the
        // month into EosMina under the monthly period.
        RenderComboBox<Pair<int, string>, int>(builder, UIUtils.MonthPairs, "Key", "Value", IsEditEnabled,
            Model.ApoMina, value => { Model.ApoMina = value; }, () => Model.ApoMina, ApoMinaChanged);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(73, "div");
        builder.AddAttribute(74, "class", "col-md-3");
        builder.AddMarkupContent(75, "<label class=\"d-flex align-items-center\"> Εώς Μήνα <span class=\"ml-1 eos-mina\"><i class=\"fa-regular fa-circle-question\"></i></span></label>");
        builder.OpenRegion(76);
        RenderMinasTooltip(builder, "span.eos-mina");
        builder.CloseRegion();
        builder.OpenRegion(77);
        // The end month can be edited only when the form is editable and the period is not
        // monthly.
        RenderComboBox<Pair<int, string>, int>(builder, UIUtils.MonthPairs, "Key", "Value", IsEditEnabled && Model.ApdPeriodosDilosis != ApdPeriodosDilosis.Miniaia,
            Model.EosMina, value => { Model.EosMina = value; }, () => Model.EosMina);
        builder.CloseRegion();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "form-group row");
        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "col-md-3");
        builder.AddMarkupContent(82, "<label>Ημερομηνία Υποβολής</label>");
        builder.OpenRegion(83);
        // The two date pickers use the generic helper with DateTime and DateTime?, so the
        // cessation date can be left empty while the submission date always holds a value.
        RenderDatePicker<DateTime>(builder, Model.HmerominiaYpobolis, value => { Model.HmerominiaYpobolis = value; }, () => Model.HmerominiaYpobolis);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "col-md-3");
        builder.AddMarkupContent(86, "<label>Ημερομηνία Παύσης Εργασιών</label>");
        builder.OpenRegion(87);
        RenderDatePicker<DateTime?>(builder, Model.HmerominiaPavsisErgasion, value => { Model.HmerominiaPavsisErgasion = value; }, () => Model.HmerominiaPavsisErgasion);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "col-md-3");
        builder.AddMarkupContent(90, "<label>Ομάδα μισθοδοσίας</label>");
        builder.OpenRegion(91);
        // Selections go through the property setters, which also update the serialised id strings
        // on Model.
        RenderMultiSelect<Pair<int, string>>(builder, OmadesYpologismouMisthodosias, "Key", "Value", "w-100",
            SelectedOmadesMisthodosias, value => { SelectedOmadesMisthodosias = value; }, () => SelectedOmadesMisthodosias);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "col-md-3");
        builder.AddMarkupContent(94, "<label>Είδος Σύμβασης</label>");
        builder.OpenRegion(95);
        RenderMultiSelect<EidosSymvasisBaseDto>(builder, EidiSymvasis, "Id", "Perigrafi", " w-100",
            SelectedEidiSymvasisIds, value => { SelectedEidiSymvasisIds = value; }, () => SelectedEidiSymvasisIds);
        builder.CloseRegion();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Shared builder for a filterable Telerik combo box, with fixed sequence numbers 0 to 13. The
    /// OnChange attribute keeps the same sequence number whether or not it is added, so diffing
    /// stays stable. Callers pick the value field, text field and enabled state; the value, its
    /// change callback and its expression are passed in together.
    /// </summary>
    private void RenderComboBox<TItem, TValue>(RenderTreeBuilder builder, IEnumerable<TItem> data, string valueField, string textField, bool enabled,
        TValue value, Action<TValue> valueChanged, Expression<Func<TValue>> valueExpression, Action<object> onChange = null)
    {
        builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "Filterable", true);
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "ValueField", valueField);
        builder.AddAttribute(6, "TextField", textField);
        builder.AddAttribute(7, "Placeholder", "Επιλογή...");
        builder.AddAttribute(8, "ShowClearButton", true);
        builder.AddAttribute(9, "Enabled", enabled);
        builder.AddAttribute(10, "Value", value);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<TValue>(this, valueChanged));
        builder.AddAttribute(12, "ValueExpression", valueExpression);
        if (onChange != null)
        {
            builder.AddAttribute(13, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        }
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds a filterable Telerik multiselect of int values. Unlike the combo helper, it reads
    /// IsEditEnabled directly instead of taking an enabled argument. AutoClose is false so several
    /// items can be picked without reopening the list.
    /// </summary>
    private void RenderMultiSelect<TItem>(RenderTreeBuilder builder, IEnumerable<TItem> data, string valueField, string textField, string cssClass,
        List<int> value, Action<List<int>> valueChanged, Expression<Func<List<int>>> valueExpression)
    {
        builder.OpenComponent<TelerikMultiSelect<TItem, int>>(0);
        builder.AddAttribute(1, "Class", cssClass);
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "AutoClose", false);
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "ValueField", valueField);
        builder.AddAttribute(6, "TextField", textField);
        builder.AddAttribute(7, "Placeholder", "Επιλογή...");
        builder.AddAttribute(8, "Filterable", true);
        builder.AddAttribute(9, "Enabled", IsEditEnabled);
        builder.AddAttribute(10, "Value", value);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, valueChanged));
        builder.AddAttribute(12, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds a Telerik date picker whose value type is chosen by the caller. It is enabled
    /// whenever IsEditEnabled is true.
    /// </summary>
    private void RenderDatePicker<TValue>(RenderTreeBuilder builder, TValue value, Action<TValue> valueChanged, Expression<Func<TValue>> valueExpression)
    {
        builder.OpenComponent<TelerikDatePicker<TValue>>(0);
        builder.AddAttribute(1, "Class", "form-control");
        builder.AddAttribute(2, "Enabled", IsEditEnabled);
        builder.AddAttribute(3, "Value", value);
        builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<TValue>(this, valueChanged));
        builder.AddAttribute(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Attaches a Telerik tooltip to every element matching the CSS selector. The month labels
    /// contain spans with the classes apo-mina and eos-mina, which the two call sites target.
    /// </summary>
    private static void RenderMinasTooltip(RenderTreeBuilder builder, string targetSelector)
    {
        builder.OpenComponent<TelerikTooltip>(0);
        builder.AddAttribute(1, "TargetSelector", targetSelector);
        builder.AddAttribute(2, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
        {
            tooltip.AddMarkupContent(3, ApdMinasTooltip);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Draws the totals section as three columns of two figures each. All six figures are read from
    /// ArcheioApdSumsDetailDto, so they change only after FillArcheioApdSums replaces it.
    /// </summary>
    private void RenderSynola(RenderTreeBuilder builder, CultureInfo culture)
    {
        builder.OpenComponent<EgFieldSet>(0);
        builder.AddAttribute(1, "Label", "ΣΥΝΟΛΑ");
        builder.AddAttribute(2, "Class", "mx-2 mb-2");
        builder.AddAttribute(3, "Content", (RenderFragment)(content =>
        {
            content.OpenElement(4, "div");
            content.AddAttribute(5, "class", "row");

            content.OpenElement(6, "div");
            content.AddAttribute(7, "class", "col d-flex flex-column justify-content-center");
            content.OpenRegion(8);
            RenderSynolo(content, "Αποδοχές", ArcheioApdSumsDetailDto.SynoloApodoxon, culture);
            content.CloseRegion();
            content.OpenRegion(9);
            RenderSynolo(content, "Κρατήσεις Εργαζομένων", ArcheioApdSumsDetailDto.SynoloKratiseonErgazomenou, culture);
            content.CloseRegion();
            content.CloseElement();

            content.OpenElement(10, "div");
            content.AddAttribute(11, "class", "col d-flex flex-column justify-content-center");
            content.OpenRegion(12);
            RenderSynolo(content, "Επιδότηση Εργαζομένων", ArcheioApdSumsDetailDto.SynoloPosoEpidotisisAsfalismenou, culture);
            content.CloseRegion();
            content.OpenRegion(13);
            RenderSynolo(content, "Επιδότηση Εργοδότη", ArcheioApdSumsDetailDto.SynoloEpidotishErgodotiPoso, culture);
            content.CloseRegion();
            content.CloseElement();

            content.OpenElement(14, "div");
            content.AddAttribute(15, "class", "col d-flex flex-column align-items-center justify-content-center");
            content.OpenRegion(16);
            RenderSynolo(content, "Εισφορές Εργοδότη", ArcheioApdSumsDetailDto.SynoloEisforesErgodoti, culture);
            content.CloseRegion();
            content.OpenRegion(17);
            RenderSynolo(content, "Καταβλητέες Εισφορές", ArcheioApdSumsDetailDto.SynoloKatabliteesEisfores, culture);
            content.CloseRegion();
            content.CloseElement();

            content.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes one label and amount row. The label is placed into raw markup, while the amount is
    /// added as text. The amount is formatted as currency in the culture passed in; with el-GR,
    /// 1234.5 renders as 1.234,50 €. A null amount renders as an empty string.
    /// </summary>
    private static void RenderSynolo(RenderTreeBuilder builder, string label, object poso, CultureInfo culture)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex");
        builder.AddMarkupContent(2, $"<b class=\"text-uppercase\" style=\"width:120px;\">{label}</b> <b>:</b> ");
        builder.OpenElement(3, "span");
        builder.AddAttribute(4, "class", "ml-1 text-right");
        builder.AddAttribute(5, "style", "width:120px;");
        builder.AddContent(6, string.Format(culture, "{0:C}", poso));
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the footer. Its buttons are laid out in reverse flex order, so the save button, added
    /// last, appears first on the left.
    /// </summary>
    private void RenderFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-footer");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex flex-row-reverse");
        // Delete is offered only for a saved, unlocked record. Clicking it only sets IdToDelete,
        // which opens the confirmation dialog; the actual deletion waits for DeleteRow.
        if (Model.Id != 0 && !Model.IsArcheioKleidomeno)
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", "btn btn-danger mb-0 px-3 ml-1");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = Model?.Id; }));
            builder.AddMarkupContent(8, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ");
            builder.CloseElement();
        }
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "class", "btn btn-primary ml-2 mb-0 px-3");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
        builder.AddMarkupContent(13, "<i class=\"far fa-save\"></i> ");
        // The save button reads "create" for an unsaved record (Id 0) and "save" otherwise.
        builder.AddContent(14, Model?.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws the details card for a saved record: action buttons, an explanatory note and a tab
    /// strip with five tabs. The import, refresh and recalculation buttons are disabled for a
    /// locked record, while the two export buttons are always enabled.
    /// </summary>
    private void RenderLeptomereies(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header d-flex align-items-center justify-content-center");
        builder.AddMarkupContent(4, "<div class=\"card-title mr-auto my-auto\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-info-circle\"></i> ΛΕΠΤΟΜΕΡΕΙΕΣ ΑΡΧΕΙΟΥ ΑΠΔ</h4></div>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(7, "<a href=\"https://apps.ika.gr/eAccess/login.xhtml\" target=\"_blank\" class=\"btn btn-secondary mr-2 px-3 mb-0\"><i class=\"fas fa-directions\"></i> ΕΦΑΡΜΟΓΗ ΑΠΔ</a>");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "d-flex justify-content-end");

        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "class", "btn btn-outline-light btn-sm mb-0");
        builder.AddAttribute(12, "type", "button");
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEisagogiMisthodosionClicked));
        builder.AddAttribute(14, "disabled", Model.IsArcheioKleidomeno);
        builder.AddMarkupContent(15, "<i class=\"fas fa-file-import\"></i> Εισαγωγή Υπολογισμένων Μισθοδοσιών Εργαζομένων");
        builder.CloseElement();

        builder.OpenElement(16, "button");
        builder.AddAttribute(17, "class", " btn btn-outline-light btn-sm mb-0 ml-2");
        builder.AddAttribute(18, "type", "button");
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRefreshErgazomenoiDataClicked));
        builder.AddAttribute(20, "disabled", Model.IsArcheioKleidomeno);
        builder.AddMarkupContent(21, "<i class=\"fas fa-sync\"></i> Συγχρονισμός Δεδομένων Εργαζομένων");
        builder.CloseElement();

        builder.OpenElement(22, "button");
        builder.AddAttribute(23, "class", " btn btn-outline-light btn-sm ml-2 mb-0");
        builder.AddAttribute(24, "type", "button");
        // This button only opens the confirmation dialog; the recalculation itself runs in
        // RecalcDataInApdArcheio after the user confirms.
        builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRecalcDataInApdArcheioClicked));
        builder.AddAttribute(26, "disabled", Model.IsArcheioKleidomeno);
        builder.AddMarkupContent(27, "<i class=\"fas fa-file-import\"></i> Επανυπολογισμός Δεδομένων Από Μισθ. Κατ.");
        builder.CloseElement();

        builder.OpenElement(28, "button");
        builder.AddAttribute(29, "class", "btn btn-outline-light btn-sm ml-2 mb-0");
        builder.AddAttribute(30, "type", "button");
        builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnExportApdFileClicked));
        builder.AddMarkupContent(32, "<i class=\"fas fa-file-export\"></i> Εξαγωγή Αρχείου ΑΠΔ");
        builder.CloseElement();

        builder.OpenElement(33, "button");
        builder.AddAttribute(34, "class", "btn btn-outline-light btn-sm ml-2 mb-0");
        builder.AddAttribute(35, "type", "button");
        builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnExportApdSynodeutikoFileClicked));
        builder.AddMarkupContent(37, "<i class=\"fas fa-file-export\"></i> Εξαγωγή Συνοδευτικού Αρχείου ΑΠΔ");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "card-body");
        builder.AddMarkupContent(40, "<p><b>Συγχρονισμός Δεδομένων Εργαζομένων</b> : Θα ενημερώσουμε τα δεδομένα του Εργαζομένου (ΑΜΚΑ,ΑΦΜ,Επώνυμο κτλ) από την καρτέλα του. <br>\r\n<b>Επανυπολογισμός Δεδομένων Από Μισθ. Κατ.</b> : Θα διαγράψουμε όλα τα δεδομένα του αρχείου ΑΠΔ και θα τα υπολογίσουμε ξανά.\r\n</p>");
        builder.OpenComponent<TelerikTabStrip>(41);
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<TabStripTab>(43);
            tabs.AddAttribute(44, "Title", "Στοιχεία");
            tabs.AddAttribute(45, "ChildContent", (RenderFragment)(tab =>
            {
                // The child grid receives the record id and two callbacks. OnRecalculateSynola
                // refreshes the totals, and OnDataLoaded re-renders this page, so IsEditEnabled
                // sees whether the grid now has rows. The reference capture fills
                // ArcheiaApdStoicheiaComponent, which the reload calls in this class depend on.
                tab.OpenComponent<ArcheiaApdStoicheia>(46);
                tab.AddAttribute(47, "ApdArcheioId", (int?)Model.Id);
                tab.AddAttribute(48, "OnRecalculateSynola", EventCallback.Factory.Create(this, FillArcheioApdSums));
                tab.AddAttribute(49, "OnDataLoaded", EventCallback.Factory.Create(this, StateHasChanged));
                tab.AddComponentReferenceCapture(50, value => ArcheiaApdStoicheiaComponent = (ArcheiaApdStoicheia)value);
                tab.CloseComponent();
            }));
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(51);
            tabs.AddAttribute(52, "Title", "Σχετικοί Υπολογισμοί");
            tabs.AddAttribute(53, "ChildContent", (RenderFragment)(tab =>
            {
                tab.OpenComponent<ApdYpologismoiMisthodosias>(54);
                // The related-calculations tab shows Model's list directly, so the local changes
                // in OnYpologismoiMisthodosiasDeleted appear in it on the next render.
                tab.AddAttribute(55, "YpologismoiList", Model.YpologismoiMisthodosiasArxeiou);
                tab.AddAttribute(56, "IsEditEnabled", IsEditEnabled);
                // The delete prompt is passed as null when the record is locked, and as the
                // confirmation text otherwise.
                tab.AddAttribute(57, "DeleteMessage", Model.IsArcheioKleidomeno ? null : "Είστε σίγουροι ότι θέλετε να διαγράψετε τη σύνδεση του αρχείου ΑΠΔ με τον υπολογισμό μισθοδοσίας;Θα διαγραφούν οι σχετικές εγγραφές του αρχείου και θα γίνει επαναυπολογισμός των δεδομένων.");
                tab.AddAttribute(58, "YpologismoiMisthodosiasDeleted", EventCallback.Factory.Create<int>(this, OnYpologismoiMisthodosiasDeleted));
                tab.CloseComponent();
            }));
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(59);
            tabs.AddAttribute(60, "Title", "Άλλα Πεδία Αρχείου");
            tabs.AddAttribute(61, "ChildContent", (RenderFragment)(tab =>
            {
                // A read-only definition list of the remaining record fields. Each pair is wrapped
                // in its own region, because RenderPedio always numbers from 0.
                tab.OpenElement(62, "dl");
                tab.OpenRegion(63);
                RenderPedio(tab, "Τύπος Εγγραφής", Model.TyposEngrafis);
                tab.CloseRegion();
                tab.OpenRegion(64);
                RenderPedio(tab, "Υποκατάστημα ΙΚΑ Υποβολής", Model.YpokatastimaΙKAΥpovolis);
                tab.CloseRegion();
                tab.OpenRegion(65);
                RenderPedio(tab, "Ονομασία Υποκαταστήματος ΙΚΑ", Model.OnomasiaYpokatastimatos);
                tab.CloseRegion();
                tab.OpenRegion(66);
                RenderPedio(tab, "Επωνυμία / Επώνυμο", Model.EponimiaEpixirisis);
                tab.CloseRegion();
                tab.OpenRegion(67);
                RenderPedio(tab, "Όνομα", Model.OnomaEpixirmatia);
                tab.CloseRegion();
                tab.OpenRegion(68);
                RenderPedio(tab, "Όνομα Πατρός", Model.PatronimoEpixirmatia);
                tab.CloseRegion();
                tab.OpenRegion(69);
                RenderPedio(tab, "Α.Μ.Ε.", Model.AME);
                tab.CloseRegion();
                tab.OpenRegion(70);
                RenderPedio(tab, "Α.Φ.Μ.", Model.AFM);
                tab.CloseRegion();
                tab.OpenRegion(71);
                RenderPedio(tab, "Οδός", Model.Odos);
                tab.CloseRegion();
                tab.OpenRegion(72);
                RenderPedio(tab, "Αριθμός", Model.Arithmos);
                tab.CloseRegion();
                tab.OpenRegion(73);
                RenderPedio(tab, "Ταχυδρομικός Κωδικός", Model.TK);
                tab.CloseRegion();
                tab.OpenRegion(74);
                RenderPedio(tab, "Πόλη", Model.Poli);
                tab.CloseRegion();
                tab.OpenRegion(75);
                RenderPedio(tab, "Σύνολο Ημερών Ασφάλισης", Model.SinoloHmeronAsfalisis);
                tab.CloseRegion();
                tab.OpenRegion(76);
                RenderPedio(tab, "Σύνολο Αποδοχών", Model.SinoloApodoxon);
                tab.CloseRegion();
                tab.OpenRegion(77);
                RenderPedio(tab, "Σύνολο Καταβλητέων Εισφορών", Model.SinoloKatavliteonEisforon);
                tab.CloseRegion();
                tab.OpenRegion(78);
                RenderPedio(tab, "Σύνολο Κρατήσεων", Model.SinoloKratiseon);
                tab.CloseRegion();
                tab.OpenRegion(79);
                RenderPedio(tab, "Ημερομηνία παύσης εργασιών", Model.HmerominiaPavsisErgasion);
                tab.CloseRegion();
                tab.OpenRegion(80);
                RenderPedio(tab, "Κενά", Model.KenoPedio);
                tab.CloseRegion();
                tab.CloseElement();
            }));
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(81);
            tabs.AddAttribute(82, "Title", "Σφάλματα");
            tabs.AddAttribute(83, "ChildContent", (RenderFragment)(tab =>
            {
                tab.OpenElement(84, "button");
                tab.AddAttribute(85, "class", " btn btn-primary ml-2");
                tab.AddAttribute(86, "type", "button");
                tab.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGetExportApdArcheioSfalmataClicked));
                tab.AddAttribute(88, "disabled", Model.IsArcheioKleidomeno);
                tab.AddMarkupContent(89, "<i class=\"fas fa-file-export\"></i> Έλεγχος Σφαλμάτων");
                tab.CloseElement();
                // The error grid appears only after the check button has returned a list; see
                // Sfalmata.
                if (Sfalmata != null)
                {
                    tab.OpenRegion(90);
                    RenderSfalmataGrid(tab);
                    tab.CloseRegion();
                }
            }));
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(91);
            tabs.AddAttribute(92, "Title", "Ανάλυση");
            tabs.AddAttribute(93, "ChildContent", (RenderFragment)(tab =>
            {
                tab.OpenElement(94, "a");
                tab.AddAttribute(95, "class", " btn btn-primary ml-2");
                // A plain link to a server endpoint that takes the record id, so the browser
                // fetches the analysis outside the component.
                tab.AddAttribute(96, "href", "/api/ApdArcheia/GetApdArcheioAnalisiErgazomenon/" + Model.Id.ToString());
                tab.AddMarkupContent(97, "<i class=\"fas fa-file-export\"></i> Ανάλυση Εργαζομένων ΑΠΔ");
                tab.CloseElement();
            }));
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Writes a term and its value. AddContent renders the value as text, so null fields show an
    /// empty value.
    /// </summary>
    private static void RenderPedio(RenderTreeBuilder builder, string label, object value)
    {
        builder.OpenElement(0, "dt");
        builder.AddContent(1, label);
        builder.CloseElement();
        builder.OpenElement(2, "dd");
        builder.AddContent(3, value);
        builder.CloseElement();
    }

    /// <summary>
    /// Shows the error list in a paged, sortable Telerik grid with 50 rows per page. Excel export
    /// includes all pages, not just the current one.
    /// </summary>
    private void RenderSfalmataGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikGrid<ApdSfalma>>(0);
        builder.AddAttribute(1, "Data", Sfalmata);
        builder.AddAttribute(2, "Pageable", true);
        builder.AddAttribute(3, "Sortable", true);
        builder.AddAttribute(4, "Height", "100%");
        builder.AddAttribute(5, "ScrollMode", GridScrollMode.Scrollable);
        builder.AddAttribute(6, "PageSize", 50);
        builder.AddAttribute(7, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(8);
            toolbar.AddAttribute(9, "Command", "ExcelExport");
            toolbar.AddAttribute(10, "Icon", FontIcon.FileExcel);
            toolbar.AddAttribute(11, "ChildContent", (RenderFragment)(button => button.AddContent(12, "Εξαγωγή σε Excel")));
            toolbar.CloseComponent();
        }));
        builder.AddAttribute(13, "GridExport", (RenderFragment)(export =>
        {
            export.OpenComponent<GridExcelExport>(14);
            export.AddAttribute(15, "FileName", "sfalmata-apd-export");
            export.AddAttribute(16, "AllPages", true);
            export.CloseComponent();
        }));
        builder.AddAttribute(17, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(18);
            columns.AddAttribute(19, "Field", "ErgazomenosId");
            columns.AddAttribute(20, "Title", "Εργαζόμενος Id");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(21);
            columns.AddAttribute(22, "Field", "Message");
            columns.AddAttribute(23, "Title", "Σφάλμα");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(24);
            columns.AddAttribute(25, "Field", "Url");
            columns.AddAttribute(26, "Title", "");
            // The last column replaces the raw Url field with a link that opens in a new tab. The
            // row object reaches the template untyped and is cast back to ApdSfalma.
            columns.AddAttribute(27, "Template", (RenderFragment<object>)(context => cell =>
            {
                var sfalma = context as ApdSfalma;
                cell.OpenElement(28, "a");
                cell.AddAttribute(29, "href", sfalma.Url);
                cell.AddAttribute(30, "target", "_blank");
                cell.AddContent(31, "Σχετική Ρύθμιση");
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Declares the two confirmation dialogs and, only while EisagogiMisthodosionModalOpen is true,
    /// the import modal. Because the modal leaves the tree when closed, its child component is
    /// created fresh each time it opens.
    /// </summary>
    private void RenderDialogs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ConfirmationDialog>(0);
        builder.AddAttribute(1, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        builder.AddAttribute(2, "Visible", IdToDelete.HasValue);
        // Cancelling clears IdToDelete, which hides the dialog on the next render.
        builder.AddAttribute(3, "OnCancel", EventCallback.Factory.Create(this, () => { IdToDelete = null; }));
        builder.AddAttribute(4, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το αρχείο ΑΠΔ;");
        builder.AddAttribute(5, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        builder.OpenComponent<ConfirmationDialog>(6);
        builder.AddAttribute(7, "OnConfirm", EventCallback.Factory.Create(this, RecalcDataInApdArcheio));
        builder.AddAttribute(8, "Visible", RecalcDataInApdArcheioModalOpen);
        builder.AddAttribute(9, "OnCancel", EventCallback.Factory.Create(this, () => { RecalcDataInApdArcheioModalOpen = false; }));
        builder.AddAttribute(10, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τα δεδομένα σας για το αρχείο ΑΠΔ και να τα υπολογίσετε από την αρχή;");
        builder.AddAttribute(11, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        if (EisagogiMisthodosionModalOpen)
        {
            builder.OpenComponent<Modal>(12);
            builder.AddAttribute(13, "Title", "Εισαγωγή Υπολογισμένων Μισθοδοσιών Εργαζομένων");
            builder.AddAttribute(14, "FixedWidth", "90%");
            builder.AddAttribute(15, "IsOpen", true);
            builder.AddAttribute(16, "ModalClosed", EventCallback.Factory.Create<bool>(this, onCloseEisagogiMisthodosionClicked));
            builder.AddAttribute(17, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenComponent<ApdEpilogiKatastaseonMisthodosias>(18);
                // The import child receives the current Model instance and reports back through
                // OnEpilogiKatastaseonMisthodosiasCompleted, which reloads the record.
                modal.AddAttribute(19, "ApdArcheio", Model);
                modal.AddAttribute(20, "EpilogiKatastaseonMisthodosiasCompleted", EventCallback.Factory.Create<bool>(this, OnEpilogiKatastaseonMisthodosiasCompleted));
                modal.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Reference to the child grid, assigned by the component reference capture in the details tab.
    /// It stays null until that tab renders. IsEditEnabled tolerates null, but the methods that
    /// call ReloadGridData do not check for it.
    /// </summary>
    private ArcheiaApdStoicheia ArcheiaApdStoicheiaComponent { get; set; }
}
