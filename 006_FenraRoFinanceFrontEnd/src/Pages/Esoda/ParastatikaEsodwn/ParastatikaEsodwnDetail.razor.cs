/*
 * Shows one income document (a TriplotipoDto with its line entries) for viewing, creating or
 * editing, and builds its whole UI by hand in BuildRenderTree instead of Razor markup. On
 * initialisation it loads settings, then either a blank document with defaults or the stored one,
 * then the lookup lists that feed the combo boxes, then the actions menu. Saving posts the whole
 * Model, including its in-memory Eggrafes list, and replaces Model with what the server returns.
 * For a new document, when myDATA is enabled, saving can go on to a confirmed myDATA send. Line
 * entries are added, edited and removed only in memory through a child edit modal that shares the
 * SelectedItem, IsCreateModalOpen and SelectedItemIsNewEggrafi state with this class. Small
 * helpers emit combo boxes, date pickers, text inputs and grid columns inside render-tree regions,
 * so each keeps its own sequence numbering.
 */
using System.Linq.Expressions;
using FenraRo.Finance.Core.Abstractions.myDATA;
using FenraRo.Finance.Core.Abstractions.ParastatikaEsodon;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.ParastatikaEsodwn;

/// <summary>
/// Requires an authenticated user, and the route constraint only matches a numeric id, so the path
/// value always arrives as a long.
/// </summary>
[Authorize]
[Layout(typeof(MainLayout))]
[Route("/esoda/parastatikaesodwn/{ParastatikaEsodwnId:long}")]
public class ParastatikaEsodwnDetail : ComponentBase
{
    /// <summary>
    /// A value of null or 0 opens a blank new document, and any positive value loads that stored
    /// document. Null can only arise when the component is used as a child with no id set.
    /// </summary>
    [Parameter] public long? ParastatikaEsodwnId { get; set; }
    [Parameter]
    public EventCallback<bool> CloseModal { get; set; }

    /// <summary>
    /// When true, the page header is left out so the component can sit inside another window.
    /// </summary>
    [Parameter]
    public bool InModal { get; set; }

    [Inject] private TriplotipaHttpService TriplotipaHttpService { get; set; }
    [Inject] private YpalliloiHttpService YpalliloiHttpService { get; set; }
    /// <summary>
    /// Supplies both the document defaults (Options) and the myDATA settings (MydataOptions), which
    /// LoadOptionsAsync reads before anything else.
    /// </summary>
    [Inject] private OptionsHttpService SettingsHttpService { get; set; }
    [Inject] private ParastatikaEsodwnHttpService ParastatikaEsodwnHttpService { get; set; }
    [Inject] private IToaster ToasterSrv { get; set; }

    /// <summary>
    /// Cascaded from an ancestor. SendToMyData depends on it for the confirmation dialog, so it
    /// must be present when that runs.
    /// </summary>
    [CascadingParameter] public DialogFactory Dialogs { get; set; }

    /// <summary>
    /// Controls whether the PrintPreview component is rendered at all, not just whether it is
    /// shown. It is set by the print button and cleared by the preview's ClosePrint callback.
    /// </summary>
    public bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Replaced as a whole by LoadModel, saving, cancellation actions and the myDATA refresh. Code
    /// that keeps a reference to an older instance will stop seeing the current document.
    /// </summary>
    private TriplotipoDto Model { get; set; } = new();
    /// <summary>
    /// These lists start empty rather than null, so the combo boxes have a valid data source before
    /// OnInitializedAsync fills them.
    /// </summary>
    private IList<EidosParastatikouEsodonDto> EidiParastatikouEsodon { get; set; } = new List<EidosParastatikouEsodonDto>();
    private IList<SeiraTriplotipouDto> SeiresTriplotipou { get; set; } = new List<SeiraTriplotipouDto>();
    private IList<YpalilosResponceEntry> Ypalliloi { get; set; } = new List<YpalilosResponceEntry>();
    private IList<AitiologiaTriplotipouDto> Aitiologies { get; set; } = new List<AitiologiaTriplotipouDto>();
    private IList<TroposPliromis> TropoiPliromis { get; set; } = new List<TroposPliromis>();
    /// <summary>
    /// The view model for the debtor card. It is rebuilt from the document only when a stored
    /// document is loaded or an akyrotiko is created, so other changes to Model do not refresh it.
    /// </summary>
    OfeilethsBasicViewModel OfeilethsModel { get; set; } = new();
    public OfeilethsBasicViewModelValidator OfeilethsModelValidator = new();


    /// <summary>
    /// Rendered as raw markup under the form when it is not blank. OnSubmit clears it to null,
    /// which hides that block.
    /// </summary>
    public string ValidationErrors { get; set; } = "";
    private long? AkirotikoId { get; set; }
    /// <summary>
    /// The line entry open in the edit modal. For an existing row this is the same instance that
    /// Model.Eggrafes holds, not a copy.
    /// </summary>
    private TriplotipoEggrafiDto SelectedItem { get; set; }
    private bool IsCreateModalOpen { get; set; }
    private bool IsCreateGrammatioModalOpen { get; set; }
    private bool IsCreateApodeixhModalOpen { get; set; }
    /// <summary>
    /// Tells AddEggrafiToModel whether SelectedItem still has to be appended to Model.Eggrafes
    /// (true) or is already in the list (false).
    /// </summary>
    private bool SelectedItemIsNewEggrafi { get; set; }

    /// <summary>
    /// A nullable comparison with 0 is false for null, so id 5 gives Edit while null or 0 gives
    /// Add. ReadOnly is not produced by this method.
    /// </summary>
    private ParastatikaEsodonFormStateEnum GetFormState()
    {
        return ParastatikaEsodwnId > 0
            ? ParastatikaEsodonFormStateEnum.Edit
            : ParastatikaEsodonFormStateEnum.Add;
    }

    /// <summary>
    /// Passed to PrintPreview so it knows which kind of record it is printing.
    /// </summary>
    public TiposEggrafou TyposEgrafouId { get; set; } = TiposEggrafou.Esoda_Parastatiko;
    

    /// <summary>
    /// The numeric values travel through MenuItem.SectionId and are cast back in
    /// OnEnergeiesMenuItemClicked. Changing a value here changes which menu entry triggers which
    /// action.
    /// </summary>
    private enum Energeies : int
    {
        AkirosiApli = 1,
        AkirosiAkyrotiko = 2,
        Grammatio = 3,
        Apodeixh = 4
    }

    /// <summary>
    /// Only AddTextInput reads this, through GetFormState, to decide whether the text inputs are
    /// disabled.
    /// </summary>
    private enum ParastatikaEsodonFormStateEnum : int
    {
        ReadOnly = 1,
        Add = 2,
        Edit = 3
    }

    
    /// <summary>
    /// Null until LoadEnergeiesMenu runs at the end of OnInitializedAsync, so the action bar
    /// receives null on any render before that.
    /// </summary>
    private List<FrontEnd.ViewModels.MenuItem> EnergeiesMenu { get; set; }
    
    /// <summary>
    /// Hides the form and grid, and empties the state badges, while it is true. OnInitializedAsync
    /// and OnSubmit set it and clear it.
    /// </summary>
    private bool IsLoading { get; set; }

    private bool IsEditDisabled { get; set; }

    /// <summary>
    /// May be null until LoadOptionsAsync completes. Blank-document defaults and the Ekdotis
    /// combo's enabled flag both read it.
    /// </summary>
    private ParastatikoEsodonOptionsDto Options { get; set; }
    private MydataOptionsDto MydataOptions { get; set; }
    /// <summary>
    /// LoadModel runs first because it also loads Options, which the blank-document defaults need.
    /// The lookup lists are then fetched one after another, and IsLoading stays true until all of
    /// them and the menu are ready.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        await LoadModel();
        EidiParastatikouEsodon = await TriplotipaHttpService.GetEidi();
        SeiresTriplotipou = await TriplotipaHttpService.GetSeires();
        Ypalliloi = (await YpalliloiHttpService.GetAll()).Entries;
        Aitiologies = await TriplotipaHttpService.GetAitiologies();
        TropoiPliromis = await TriplotipaHttpService.GetTropoiPliromis();

        LoadEnergeiesMenu();
        IsLoading = false;
        
        // Forces a render once loading finishes, so the form and grid that depended on IsLoading
        // appear.
        StateHasChanged();
    }

    /// <summary>
    /// Returns an empty list while loading, and otherwise exactly one badge, because the final
    /// else-if branch is always true whenever it is reached.
    /// </summary>
    private List<EntityStatePreviewItem> GetEntityStates()
    {
        List<EntityStatePreviewItem> states = new List<EntityStatePreviewItem>();
        if (IsLoading || Model == null)
        {
            return states;
        }

        // Worked cases: valid and not an akyrotiko gives the success badge; any akyrotiko gives
        // the warning badge whatever its validity; a non-akyrotiko that is not valid gives the
        // danger badge.
        if (Model.EinaiEgkyro && !Model.Akyrotiko)
        {
            states.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.success, Icon = StatusIcons.StatusLifecycleActive, Perigrafi = "Έγκυρο"
            });
        }
        else if (Model.Akyrotiko)
        {
            states.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.warning, Icon = StatusIcons.StatusLifecycleInactive, Perigrafi = "Ακυρωτικό"
            });
        }
        else if (!Model.EinaiEgkyro)
        {
            states.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.danger, Icon = StatusIcons.StatusLifecycleInactive, Perigrafi = "Άκυρωμένο"
            });
        }

        return states;
    }

    /// <summary>
    /// The two settings calls are awaited one after the other, and LoadModel depends on both having
    /// completed.
    /// </summary>
    private async Task LoadOptionsAsync()
    {
        Options = await SettingsHttpService.GetParastatikaEsodonOptions();
        MydataOptions = await SettingsHttpService.GetMyDataOptions();
    }

    /// <summary>
    /// Created by LoadModel around the current Model and handed to the EditForm. BuildRenderTree
    /// skips the form while it is null.
    /// </summary>
    private EditContext EditContext;

    /// <summary>
    /// Options must be loaded before a blank document can take its series, type and issuer defaults
    /// from them.
    /// </summary>
    private async Task LoadModel()
    {
        await LoadOptionsAsync();
        // Builds a new document that is valid by default, dated today, with an empty Eggrafes
        // list, and with null type or issuer defaults mapped to 0.
        if (ParastatikaEsodwnId == 0 || ParastatikaEsodwnId == null)
        {
            Model = new TriplotipoDto()
            {
                SeiraId = Options.SeiraID,
                EidosParastatikouId = Options.EidosParastatikouID ?? 0,
                EinaiEgkyro = true,
                HmerominiaEkdosis = DateTime.Today,
                YpallilosId = Options.EkdotisId ?? 0,
                Eggrafes = new List<TriplotipoEggrafiDto>()
            };
        }
        else
        {
            // Only this branch rebuilds OfeilethsModel, because only a stored document already has
            // a debtor.
            var model = await TriplotipaHttpService.GetById((long)ParastatikaEsodwnId);
            Model = model;
            OfeilethsModel = new OfeilethsBasicViewModel(model);
        }

        // A fetch that returns null leaves EditContext unset, so the form and grid are not
        // rendered.
        if (Model != null)
        {
            EditContext = new EditContext(Model);
        }
    }

    /// <summary>
    /// Adds the four actions in display order: receipt record, receipt, simple cancellation,
    /// cancellation with akyrotiko. That order is independent of the enum values.
    /// </summary>
    private void LoadEnergeiesMenu()
    {
        EnergeiesMenu = new List<FrontEnd.ViewModels.MenuItem>();
        EnergeiesMenu.Add(new()
        {
            SectionId = (int)Energeies.Grammatio,
            Title = "Δημιουργία γραμματίου"
        });

        EnergeiesMenu.Add(new()
        {
            SectionId = (int)Energeies.Apodeixh,
            Title = "Δημιουργία απόδειξης"
        });

        EnergeiesMenu.Add(new()
        {
            SectionId = (int)Energeies.AkirosiApli,
            Title = "Απλή Ακύρωση"
        });
        EnergeiesMenu.Add(new()
        {
            SectionId = (int)Energeies.AkirosiAkyrotiko,
            Title = "Ακύρωση με ακυρωτικό"
        });
    }

    /// <summary>
    /// Casts SectionId back to Energeies. An unknown value falls to default and does nothing.
    /// </summary>
    private async Task OnEnergeiesMenuItemClicked(FrontEnd.ViewModels.MenuItem item)
    {
        switch ((Energeies)item.SectionId)
        {
            case Energeies.AkirosiApli:
                // A simple cancellation replaces Model with the server's result. The debtor view
                // model is left unchanged.
                Model = await ParastatikaEsodwnHttpService.Akirosi(Model.Id);;
                break;
            case Energeies.AkirosiAkyrotiko:
                // Cancelling with an akyrotiko replaces Model with the returned document and
                // rebuilds the debtor card from it.
                var model= await ParastatikaEsodwnHttpService.CreateAkirotiko(Model.Id);
                Model = model;
                OfeilethsModel = new OfeilethsBasicViewModel(model);
                break;
            // These two actions only open their windows, which BuildRenderTree always emits with a
            // Visible flag.
            case Energeies.Grammatio:
                IsCreateGrammatioModalOpen = true;
                StateHasChanged();
                break;
            case Energeies.Apodeixh:
                IsCreateApodeixhModalOpen = true;
                StateHasChanged();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Sends the current Model whatever Validate reports. Model is replaced only on a Success
    /// status, and a toast is shown in either case.
    /// </summary>
    async Task OnSubmit()
    {
        IsLoading = true;
        ValidationErrors = null;
        var items = new List<string>();

        EditContext.Validate();
        
        var response = await ParastatikaEsodwnHttpService.SaveAsync(Model);
        // This is computed before Model is replaced, so Model.Id == 0 here means the document was
        // new before this save.
        var autoSendToMyData = MydataOptions?.MyDataEnabled == true && Model.Id == 0;

        // A null response, or any status other than Success, takes the failure branch.
        if (response is not null && response.StatusCode == FenraRo.Core.Models.Common.MethodStatusCode.Success)
        {
            Model = response.Entry;
            ToasterSrv.Success("Η αποθήκευση ολοκληρώθηκε");
            // Sends automatically only if the saved document came back with a real id. Example: a
            // new document saved with myDATA enabled and returned with Id 42 leads to the send
            // prompt.
            if (autoSendToMyData && Model.Id > 0)
            {
                await SendToMyData();
            }
        }
        else
        {
            // With a null response the message part is empty, so only the fixed failure text is
            // shown.
            ToasterSrv.Error("Η αποθήκευση απέτυχε: " + response?.Message, "Σφάλμα");
        }

        IsLoading = false;
        StateHasChanged();
    }
    
    /// <summary>
    /// Asks for confirmation first, and declining does nothing. After a non-null result it reloads
    /// the document by id so the toast can show the mark the server now holds.
    /// </summary>
    private async Task SendToMyData()
    {
        var confirmation = await Dialogs.ConfirmAsync("Διαβίβαση παραστατικού στο MyDATA;",
            "Αποστολή στο myDATA", "Ναί", "Όχι");
        if (confirmation)
        {
            var r = await ParastatikaEsodwnHttpService.SendToMyDataAsync(Model.Id);

            if (r is not null)
            {
                Model = await TriplotipaHttpService.GetById(Model.Id);
                ToasterSrv.Success($"Η διαδίβαση στο myDΑΤΑ ολοκληρώθηκε (ΜΑΡΚ:{Model.MyDataInvoiceMark})");
            }
        }
    }

    /// <summary>
    /// The view model's nullable id is mapped to 0 when no debtor is chosen, because
    /// Model.OfeilethsId is set through GetValueOrDefault.
    /// </summary>
    private void OnOfeilethsChanged(OfeilethsBasicViewModel o)
    {
        Model.OfeilethsId = o.OfeilethsID.GetValueOrDefault();
        StateHasChanged();
    }

    /// <summary>
    /// Appends only when the modal was opened for a new entry. Edits to an existing row are not
    /// re-added because that object is already in the list. In both cases the modal state is reset
    /// afterwards.
    /// </summary>
    private void AddEggrafiToModel()
    {
        if (SelectedItem is not null && SelectedItemIsNewEggrafi)
        {
            // For a document that has not been saved yet this links the entry to id 0.
            SelectedItem.TriplotipoID = Model?.Id ?? 0;
            if (Model.Eggrafes == null)
                Model.Eggrafes = new List<TriplotipoEggrafiDto>();
            Model.Eggrafes.Add(SelectedItem);
            // The grid is bound to the same list object, so Rebind is needed for it to show an
            // in-place addition.
            EggrafesGrid.Rebind();
        }

        // Resetting all three fields together keeps the modal's Visible condition false until
        // CreateEggrafi or EditEggrafi sets them again.
        IsCreateModalOpen = false;
        SelectedItemIsNewEggrafi = false;
        SelectedItem = null;
    }

    /// <summary>
    /// Resets the same state as a confirmed add but leaves the list alone. Changes already made to
    /// an existing row's instance remain in it.
    /// </summary>
    private void CancelEditEggrafi()
    {
        IsCreateModalOpen = false;
        SelectedItemIsNewEggrafi = false;
        SelectedItem = null;

    }

    /// <summary>
    /// Removes the row by reference from the in-memory list only, so the deletion reaches the
    /// server only with the next save of Model.
    /// </summary>
    private void DeleteEggrafi(TriplotipoEggrafiDto item)
    {
        Model.Eggrafes.Remove(item);
        EggrafesGrid.Rebind();
    }

    /// <summary>
    /// Opens the modal on a fresh entry marked as new, so a confirm will append it.
    /// </summary>
    private void CreateEggrafi()
    {
        SelectedItem = new TriplotipoEggrafiDto();
        IsCreateModalOpen = true;
        SelectedItemIsNewEggrafi = true;
        StateHasChanged();
    }

    /// <summary>
    /// Opens the modal on the row's own instance, marked as not new, so a confirm will not
    /// duplicate it.
    /// </summary>
    private void EditEggrafi(TriplotipoEggrafiDto dto)
    {
        SelectedItem = dto;
        IsCreateModalOpen = true;
        SelectedItemIsNewEggrafi = false;
        StateHasChanged();
    }

    /// <summary>
    /// Captured in BuildRenderTree each time the grid renders. It stays null until the form has
    /// been rendered once.
    /// </summary>
    public TelerikGrid<TriplotipoEggrafiDto> EggrafesGrid;

    /// <summary>
    /// Sequence numbers are fixed literals and must stay stable for Blazor's diffing. Gaps such as
    /// 40 to 57 exist because each helper call takes one number for its region and numbers its own
    /// content from 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var header = "Παραστατικά Εσόδων";
        // The page header is shown only when the component is used as a standalone page.
        if (!InModal)
        {
            builder.OpenComponent<PageHeader>(0);
            builder.AddAttribute(1, "Header", header);
            builder.CloseComponent();
        }

        // The loader and the action bar render on every pass, even before loading ends.
        builder.OpenComponent<EgLoader>(2);
        builder.AddAttribute(3, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgDetailActionBar>(5);
        builder.AddAttribute(6, "EnergeiesMenu", EnergeiesMenu);
        // Menu clicks go to OnEnergeiesMenuItemClicked, which receives the clicked item's
        // SectionId.
        builder.AddAttribute(7, "OnEnergeiesMenuItemClicked", new Func<FrontEnd.ViewModels.MenuItem, Task>(OnEnergeiesMenuItemClicked));
        builder.AddAttribute(8, "LeftAdditionalFragments", (RenderFragment)(left =>
        {
            left.OpenComponent<EgEntityStatePreview>(9);
            left.AddAttribute(10, "Items", GetEntityStates());
            left.CloseComponent();
        }));
        builder.AddAttribute(11, "RightAdditionalFragments", (RenderFragment)(right =>
        {
            right.OpenElement(12, "button");
            right.AddAttribute(13, "title", "Εκτύπωση");
            right.AddAttribute(14, "class", "btn btn-outline-primary btn-sm waves-effect");
            // The print button only raises the flag, and PrintPreview renders on the next pass.
            right.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsPrintingModalOpen = true));
            right.AddMarkupContent(16, "<i class=\"fa-solid fa-print fa-fw\"></i>");
            right.CloseElement();

            right.OpenElement(18, "button");
            right.AddAttribute(19, "title", "Αποθήκευση");
            right.AddAttribute(20, "class", "btn btn-outline-primary btn-sm waves-effect");
            // The save button calls OnSubmit directly and does not go through the EditForm's
            // submit handling.
            right.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
            right.AddMarkupContent(22, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση");
            right.CloseElement();
        }));
        builder.CloseComponent();

        // The form and the entries grid appear only once loading has finished and a model and its
        // EditContext exist.
        if (!IsLoading && Model != null && EditContext != null)
        {
            builder.OpenComponent<EditForm>(23);
            builder.AddAttribute(24, "EditContext", EditContext);
            builder.AddAttribute(25, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenElement(26, "div");
                form.AddAttribute(27, "class", "row g-1");

                form.OpenElement(28, "div");
                form.AddAttribute(29, "class", "col-12 col-md-8");
                form.OpenElement(30, "div");
                form.AddAttribute(31, "class", "card mb-1");
                form.AddMarkupContent(32, "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Στοιχεία Παραστατικού</h4></div>");
                form.OpenElement(33, "div");
                form.AddAttribute(34, "class", "card-body");
                form.OpenElement(35, "div");
                form.AddAttribute(36, "class", "row");

                form.OpenElement(37, "div");
                form.AddAttribute(38, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(39, "<label>Είδος Παραστατικού*</label>");
                // Document type and series can only be changed while the document is new (Id 0),
                // and they are locked after the first save.
                AddComboBox(form, 40, "EidosParastatikouId", EidiParastatikouEsodon, "Perigrafi", Model.Id == 0,
                    Model.EidosParastatikouId, v => Model.EidosParastatikouId = v, () => Model.EidosParastatikouId);
                form.CloseElement();

                form.OpenElement(57, "div");
                form.AddAttribute(58, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(59, "<label>Σειρά</label>");
                AddComboBox(form, 60, "SeiraId", SeiresTriplotipou, "Seira", Model.Id == 0,
                    Model.SeiraId, v => Model.SeiraId = v, () => Model.SeiraId);
                form.CloseElement();

                form.OpenElement(77, "div");
                form.AddAttribute(78, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(79, "<label>Α/Α</label>");
                // The sequence number is shown read-only. Its value is expected to come from the
                // server on save.
                form.OpenComponent<TelerikNumericTextBox<int>>(80);
                form.AddAttribute(81, "Decimals", 0);
                form.AddAttribute(82, "Enabled", false);
                form.AddAttribute(83, "Min", 0);
                form.AddAttribute(84, "Value", Model.ArithmosTriplotipou);
                form.AddAttribute(85, "ValueChanged", EventCallback.Factory.Create<int>(this, v => Model.ArithmosTriplotipou = v));
                form.AddAttribute(86, "ValueExpression", (Expression<Func<int>>)(() => Model.ArithmosTriplotipou));
                form.CloseComponent();
                form.CloseElement();

                form.OpenElement(88, "div");
                form.AddAttribute(89, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(90, "<label>Ημ/νία Έκδοσης</label>");
                AddDatePicker(form, 91, Model.HmerominiaEkdosis, v => Model.HmerominiaEkdosis = v, () => Model.HmerominiaEkdosis);
                form.CloseElement();

                form.OpenElement(101, "div");
                form.AddAttribute(102, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(103, "<label>Τρόπος Πληρωμής</label>");
                // Payment method and reason are always editable, unlike type and series.
                AddComboBox(form, 104, "TroposPliromisID", TropoiPliromis, "Perigrafi", true,
                    Model.TroposPliromisID, v => Model.TroposPliromisID = v, () => Model.TroposPliromisID);
                form.CloseElement();

                form.OpenElement(120, "div");
                form.AddAttribute(121, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(122, "<label>Τόπος Φόρτωσης</label>");
                // Text inputs update Model on change, not on each keystroke.
                AddTextInput(form, 123, "ToposFortosisPerigrafi", Model.ToposFortosisPerigrafi, v => Model.ToposFortosisPerigrafi = v);
                form.CloseElement();

                form.OpenElement(131, "div");
                form.AddAttribute(132, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(133, "<label>Τόπος Παραλαβής</label>");
                AddTextInput(form, 134, "ToposProorismouPerigrafi", Model.ToposProorismouPerigrafi, v => Model.ToposProorismouPerigrafi = v);
                form.CloseElement();

                form.OpenElement(142, "div");
                form.AddAttribute(143, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(144, "<label>Ημ/νία Αποστολής</label>");
                AddDatePicker(form, 145, Model.HmApostolis, v => Model.HmApostolis = v, () => Model.HmApostolis);
                form.CloseElement();

                form.OpenElement(155, "div");
                form.AddAttribute(156, "class", "form-group col-12 col-md-9");
                form.AddMarkupContent(157, "<label>Αιτιολογία</label>");
                AddComboBox(form, 158, "AitiologiaId", Aitiologies, "Perigrafi", true,
                    Model.AitiologiaId, v => Model.AitiologiaId = v, () => Model.AitiologiaId);
                form.CloseElement();

                form.OpenElement(174, "div");
                form.AddAttribute(175, "class", "form-group col-12 col-md-3");
                form.AddMarkupContent(176, "<label>Εκδότης</label>");
                // The issuer can be chosen only when the settings do not fix a default issuer.
                AddComboBox(form, 177, "YpallilosId", Ypalliloi, "Onomateponimo", !Options.EkdotisId.HasValue,
                    Model.YpallilosId, v => Model.YpallilosId = v, () => Model.YpallilosId);
                form.CloseElement();

                form.OpenElement(194, "div");
                form.AddAttribute(195, "class", "form-group col-12 col-md-12");
                form.AddMarkupContent(196, "<label>Περιγραφή</label>");
                form.OpenComponent<TelerikTextArea>(197);
                form.AddAttribute(198, "Name", "Perigrafi");
                form.AddAttribute(199, "ResizeMode", TextAreaResizeMode.Vertical);
                form.AddAttribute(200, "Class", " ");
                form.AddAttribute(201, "Width", "100%");
                form.AddAttribute(202, "Enabled", true);
                form.AddAttribute(203, "Value", Model.Perigrafi);
                form.AddAttribute(204, "ValueChanged", EventCallback.Factory.Create<string>(this, v => Model.Perigrafi = v));
                form.AddAttribute(205, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
                form.CloseComponent();
                form.CloseElement();

                form.CloseElement();
                form.CloseElement();
                form.CloseElement();
                // An empty half-width column is added after the card, inside the left column.
                form.AddMarkupContent(206, "<div class=\"col-12 col-md-6\"></div>");
                form.CloseElement();

                form.OpenElement(208, "div");
                form.AddAttribute(209, "class", "col-12 col-md-4");
                form.OpenElement(210, "div");
                form.AddAttribute(211, "class", "card mb-1");
                form.AddMarkupContent(212, "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Οφειλέτης</h4></div>");
                form.OpenElement(213, "div");
                form.AddAttribute(214, "class", "card-body");
                // The debtor control reports through two callbacks. Both end up setting
                // Model.OfeilethsId, with a null id stored as 0.
                form.OpenComponent<Shared.Controls.OfeilethsBasicWrite>(215);
                form.AddAttribute(216, "OfeilethsId", Model.OfeilethsId);
                form.AddAttribute(217, "OfeilethsIdChanged", EventCallback.Factory.Create<long?>(this, oId =>
                {
                    Model.OfeilethsId = oId.GetValueOrDefault();
                    StateHasChanged();
                }));
                form.AddAttribute(218, "Model", OfeilethsModel);
                form.AddAttribute(219, "ModelChanged", EventCallback.Factory.Create<OfeilethsBasicViewModel>(this, OnOfeilethsChanged));
                form.CloseComponent();
                form.CloseElement();
                form.CloseElement();

                form.OpenElement(221, "div");
                form.AddAttribute(222, "class", "card mb-1");
                form.AddMarkupContent(223, "<div class=\"card-header d-flex align-items-center justify-content-between\"></div>");
                form.OpenElement(224, "div");
                form.AddAttribute(225, "class", "card-body");
                // The myDATA card shows the current mark and triggers the same confirmed
                // SendToMyData flow that a save can start.
                form.OpenComponent<MyDataBase>(226);
                form.AddAttribute(227, "OnSendToMydata", EventCallback.Factory.Create(this, SendToMyData));
                form.AddAttribute(228, "Mark", Model.MyDataInvoiceMark);
                form.CloseComponent();
                form.CloseElement();
                form.CloseElement();
                form.CloseElement();

                form.CloseElement();

                // ValidationErrors is inserted as markup, so any HTML in it is rendered, not
                // escaped.
                if (!string.IsNullOrWhiteSpace(ValidationErrors))
                {
                    form.OpenElement(229, "div");
                    form.AddAttribute(230, "class", "form-msgs mt-2 px-2");
                    form.AddContent(231, (MarkupString)ValidationErrors);
                    form.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.OpenElement(233, "div");
            builder.AddAttribute(234, "class", "row g-1");
            builder.OpenElement(235, "div");
            builder.AddAttribute(236, "class", "col-12");
            builder.OpenElement(237, "div");
            builder.AddAttribute(238, "class", "card mb-1");
            builder.AddMarkupContent(239, "<div class=\"card-header d-flex align-items-center justify-content-between px-3\"><h4 class=\"mb-0\">Είδη</h4></div>");
            builder.OpenElement(240, "div");
            builder.AddAttribute(241, "class", "card-body");

            // The grid sits outside the EditForm and is not edited inline. Rows change only
            // through the modal and the delete button.
            builder.OpenComponent<TelerikGrid<TriplotipoEggrafiDto>>(242);
            builder.AddAttribute(243, "Resizable", true);
            builder.AddAttribute(244, "EditMode", GridEditMode.None);
            // Data is the live Eggrafes list, which is why AddEggrafiToModel and DeleteEggrafi
            // call Rebind after changing it.
            builder.AddAttribute(245, "Data", Model.Eggrafes);
            builder.AddAttribute(246, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(247);
                toolbar.AddAttribute(248, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, CreateEggrafi));
                toolbar.AddAttribute(249, "Command", "Add");
                toolbar.AddAttribute(250, "Class", "btn btn-primary btn-sm m-0");
                toolbar.AddAttribute(251, "ChildContent", (RenderFragment)(content =>
                    content.AddMarkupContent(252, "<i class=\"fa-solid fa-circle-plus fa-fw me-1\"></i>Προσθήκη")));
                toolbar.CloseComponent();
            }));
            builder.AddAttribute(253, "GridColumns", (RenderFragment)(columns =>
            {
                // Money columns pass a formatter that renders the value through ToCurrency. The
                // other columns show the raw field.
                AddGridColumn(columns, 254, "Κ.Α.", "100px", "KA");
                AddGridColumn(columns, 259, "Κωδικός", "150px", "Kodikos");
                AddGridColumn(columns, 264, "Περιγραφή Είδους", null, "Perigrafi");
                AddGridColumn(columns, 268, "ΜΜ", "100px", "MM");
                AddGridColumn(columns, 273, "Τιμή Μον.", "100px", "Axia", ColumnTextAlign.Right, e => e.Axia.ToCurrency());
                AddGridColumn(columns, 281, "Ποσ.", "100px", "Posotita", ColumnTextAlign.Right);
                AddGridColumn(columns, 287, "Αξία Προ Εκπτ.", "100px", "AxiaProEkptosis", ColumnTextAlign.Right, e => e.AxiaProEkptosis.ToCurrency());
                AddGridColumn(columns, 295, "Εκπτ%", "60px", "EkptosiEpiTisEkato");
                AddGridColumn(columns, 300, "Έκπτωση", "60px", "EkptosiPoso", ColumnTextAlign.Right, e => e.EkptosiPoso.ToCurrency());
                AddGridColumn(columns, 308, "ΚαΘ. Αξία", "100px", "Poso", ColumnTextAlign.Right, e => e.Poso.ToCurrency());
                AddGridColumn(columns, 316, "ΦΠΑ%", "60px", "PosostoFpa", ColumnTextAlign.Right);
                AddGridColumn(columns, 322, "ΦΠΑ", "100px", "PosoFpa", ColumnTextAlign.Right, e => e.PosoFpa.ToCurrency());
                AddGridColumn(columns, 330, "Συν. Ποσό", "100px", "SinolikoPoso", ColumnTextAlign.Right, e => e.SinolikoPoso.ToCurrency());

                // This locked column holds per-row edit and delete buttons and is kept out of the
                // column menu, reordering and the column chooser.
                columns.OpenComponent<GridColumn>(338);
                columns.AddAttribute(339, "Locked", true);
                columns.AddAttribute(340, "Title", "");
                columns.AddAttribute(341, "Width", "150px");
                columns.AddAttribute(342, "TextAlign", ColumnTextAlign.Center);
                columns.AddAttribute(343, "ShowColumnMenu", false);
                columns.AddAttribute(344, "Reorderable", false);
                columns.AddAttribute(345, "VisibleInColumnChooser", false);
                columns.AddAttribute(346, "Template", (RenderFragment<object>)(ctx => cell =>
                {
                    // Each row's item is captured by its own closure, so the buttons act on that
                    // row's instance.
                    var item = (TriplotipoEggrafiDto)ctx;
                    cell.OpenElement(347, "button");
                    cell.AddAttribute(348, "class", "btn btn-sm btn-primary m-0 mr-0");
                    cell.AddAttribute(349, "type", "button");
                    cell.AddAttribute(350, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditEggrafi(item)));
                    cell.AddMarkupContent(351, "<i class=\"fa-solid fa-pen-to-square fa-fw\"></i>");
                    cell.CloseElement();

                    cell.OpenElement(353, "button");
                    cell.AddAttribute(354, "class", "btn btn-sm btn-danger m-0 mr-0");
                    cell.AddAttribute(355, "type", "button");
                    cell.AddAttribute(356, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteEggrafi(item)));
                    cell.AddMarkupContent(357, "<i class=\"fa-solid fa-trash-can\"></i>");
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }));
            builder.AddAttribute(358, "NoDataTemplate", (RenderFragment)(empty =>
                empty.AddMarkupContent(359, "<strong>Δεν υπάρχουν εγγραφές.</strong>")));
            // Stores the grid instance so that the add and delete handlers can call Rebind on it.
            builder.AddComponentReferenceCapture(360, grid => EggrafesGrid = (TelerikGrid<TriplotipoEggrafiDto>)grid);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The entry edit modal is always part of the tree. Only its Visible flag changes, and that
        // flag needs both IsCreateModalOpen and a non-null SelectedItem.
        builder.OpenComponent<ParastatikoEggrafesEdit>(361);
        builder.AddAttribute(362, "Visible", IsCreateModalOpen && SelectedItem != null);
        builder.AddAttribute(363, "SelectedItem", SelectedItem);
        builder.AddAttribute(364, "IsNewEggrafi", SelectedItemIsNewEggrafi);
        builder.AddAttribute(365, "AddEggrafiToModel", EventCallback.Factory.Create(this, AddEggrafiToModel));
        builder.AddAttribute(366, "CancelEditEggrafi", EventCallback.Factory.Create(this, CancelEditEggrafi));
        builder.CloseComponent();

        // Built only while the flag is set, so each opening creates a fresh preview for the
        // current Model.Id.
        if (IsPrintingModalOpen)
        {
            builder.OpenComponent<PrintPreview>(367);
            builder.AddAttribute(368, "HasFilters", false);
            builder.AddAttribute(369, "EntityId", Model.Id);
            builder.AddAttribute(370, "PrintHttpService", ParastatikaEsodwnHttpService);
            builder.AddAttribute(371, "TyposEggrafouId", TyposEgrafouId);
            builder.AddAttribute(372, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsPrintingModalOpen = false;
                StateHasChanged();
            }));
            builder.CloseComponent();
        }

        // The receipt-record window is always present with Visible tied to its flag. It can be
        // closed from the child's CloseModal or from the window's own close action.
        builder.OpenComponent<TelerikWindow>(373);
        builder.AddAttribute(374, "Modal", true);
        builder.AddAttribute(375, "Visible", IsCreateGrammatioModalOpen);
        builder.AddAttribute(376, "Width", "95%");
        builder.AddAttribute(377, "Height", "95%");
        builder.AddAttribute(378, "Draggable", false);
        builder.AddAttribute(379, "WindowTitle", (RenderFragment)(title =>
            title.AddMarkupContent(380, "<strong>Δημιουργία Γραμματίου</strong>")));
        builder.AddAttribute(381, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(382, "div");
            content.AddAttribute(383, "style", "min-height: 200px;");
            content.OpenComponent<GrammateioDetail>(384);
            // Hands the whole current Model to the child as the source for the new record.
            content.AddAttribute(385, "CreateFromTriplotipo", Model);
            content.AddAttribute(386, "InModal", true);
            content.AddAttribute(387, "CloseModal", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsCreateGrammatioModalOpen = false;
                StateHasChanged();
            }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(388, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(389);
            actions.AddAttribute(390, "Name", "Close");
            actions.AddAttribute(391, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                IsCreateGrammatioModalOpen = false;
                StateHasChanged();
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();

        // Mirrors the receipt-record window, but hosts the receipt detail and passes Model as
        // CreateFromParastatiko.
        builder.OpenComponent<TelerikWindow>(393);
        builder.AddAttribute(394, "Modal", true);
        builder.AddAttribute(395, "Visible", IsCreateApodeixhModalOpen);
        builder.AddAttribute(396, "Width", "95%");
        builder.AddAttribute(397, "Height", "95%");
        builder.AddAttribute(398, "Draggable", false);
        builder.AddAttribute(399, "WindowTitle", (RenderFragment)(title =>
            title.AddMarkupContent(400, "<strong>Δημιουργία Απόδειξης</strong>")));
        builder.AddAttribute(401, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(402, "div");
            content.AddAttribute(403, "style", "min-height: 200px;");
            content.OpenComponent<ApodeixeisEsodonDetail>(404);
            content.AddAttribute(405, "CreateFromParastatiko", Model);
            content.AddAttribute(406, "InModal", true);
            content.AddAttribute(407, "CloseModal", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsCreateApodeixhModalOpen = false;
                StateHasChanged();
            }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(408, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(409);
            actions.AddAttribute(410, "Name", "Close");
            actions.AddAttribute(411, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                IsCreateApodeixhModalOpen = false;
                StateHasChanged();
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits a filterable Telerik combo box bound to one Model property. The lambda writes changes
    /// back, and the expression feeds field identification for validation.
    /// </summary>
    private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, string id, IEnumerable<TItem> data,
        string textField, bool enabled, TValue value, Action<TValue> onValueChanged, Expression<Func<TValue>> valueExpression)
    {
        // Wrapping the component in a region lets its inner sequence numbers start at 0, whatever
        // the caller's sequence value is.
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
        builder.AddAttribute(1, "Id", id);
        builder.AddAttribute(2, "ShowClearButton", true);
        builder.AddAttribute(3, "Class", "w-100");
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "TextField", textField);
        // The value field is fixed to Id, so every item type passed in needs an Id property of
        // type TValue.
        builder.AddAttribute(6, "ValueField", "Id");
        builder.AddAttribute(7, "Filterable", true);
        builder.AddAttribute(8, "FilterOperator", StringFilterOperator.Contains);
        // Virtual scrolling loads 20 items at a time and relies on the fixed item height of 30 to
        // position them.
        builder.AddAttribute(9, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddAttribute(10, "PageSize", 20);
        builder.AddAttribute(11, "Enabled", enabled);
        builder.AddAttribute(12, "ItemHeight", 30m);
        builder.AddAttribute(13, "Value", value);
        builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<TValue>(this, onValueChanged));
        builder.AddAttribute(15, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits a dd/MM/yyyy date picker plus a validation message for the same expression. The
    /// message depends on the EditContext cascaded from the surrounding EditForm.
    /// </summary>
    private void AddDatePicker<TValue>(RenderTreeBuilder builder, int sequence, TValue value,
        Action<TValue> onValueChanged, Expression<Func<TValue>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<TValue>>(0);
        builder.AddAttribute(1, "Format", "dd/MM/yyyy");
        builder.AddAttribute(2, "Class", "w-100");
        builder.AddAttribute(3, "Value", value);
        builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<TValue>(this, onValueChanged));
        builder.AddAttribute(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<TValue>>(6);
        builder.AddAttribute(7, "For", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void AddTextInput(RenderTreeBuilder builder, int sequence, string name, string value, Action<string> onChange)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "name", name);
        builder.AddAttribute(2, "class", "form-control");
        builder.AddAttribute(3, "type", "text");
        // With GetFormState returning only Add or Edit, this evaluates to false and the input
        // stays enabled.
        builder.AddAttribute(4, "disabled", GetFormState() == ParastatikaEsodonFormStateEnum.ReadOnly);
        builder.AddAttribute(5, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, onChange, value));
        // Tells the renderer that the change event updates the value attribute, so a re-render
        // does not overwrite what the user typed.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one grid column. Width, alignment and formatter are optional, and each absent one
    /// simply omits its attribute while the remaining attributes keep their fixed sequence numbers.
    /// </summary>
    private static void AddGridColumn(RenderTreeBuilder builder, int sequence, string title, string width, string field,
        ColumnTextAlign? textAlign = null, Func<TriplotipoEggrafiDto, string> format = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Title", title);
        if (width != null)
        {
            builder.AddAttribute(2, "Width", width);
        }
        builder.AddAttribute(3, "Field", field);
        if (textAlign.HasValue)
        {
            builder.AddAttribute(4, "TextAlign", textAlign.Value);
        }
        if (format != null)
        {
            // The formatter gets the row through an as-cast, so a row of any other type would
            // reach it as null.
            builder.AddAttribute(5, "Template", (RenderFragment<object>)(ctx => cell =>
                cell.AddContent(0, format(ctx as TriplotipoEggrafiDto))));
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
