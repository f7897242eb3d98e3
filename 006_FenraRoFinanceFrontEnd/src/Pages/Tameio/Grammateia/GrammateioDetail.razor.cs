/*
 * Drives the page that creates a new collection slip or shows a saved one, with its header fields,
 * its debtor and its grid of charge entries. OnInitializedAsync calls LoadModel first, which
 * fetches the options and then either builds a new slip prefilled from those options (and from
 * CreateFromTriplotipo when given) or fetches the saved slip by GrammatioId. After that it loads
 * the lookup lists and the action menu. Model, EditContext and the EggrafesGrid reference are
 * shared by every handler and by the render methods. Entries added or cleared in place in
 * Model.Eggrafes only show after EggrafesGrid.Rebind. Saving and both cancel actions replace Model
 * with the slip the server returns.
 */
using FenraRo.Blazor.NorlaVex.Helpers;
using FenraRo.Finance.Core.Abstractions;
using TroposEispraxhsEsodonEnum = FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon.TroposEispraxhsEsodonEnum;
using FenraRo.Finance.Core.Abstractions.FilterCriteria;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.Revenue.Core.Events;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using FenraRo.Finance.Core.Abstractions.Enums;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Parastatika;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System.Linq.Expressions;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;

/// <summary>
/// Reachable only by signed-in users under the route below; the same component can also be placed
/// inside a window with InModal set, in which case GrammatioId comes from the parent rather than
/// the URL.
/// </summary>
[Authorize]
[Layout(typeof(MainLayout))]
[Route("/esoda/grammatia/{GrammatioId:long}")]
public class GrammateioDetail : ComponentBase
{
    #region "Parameters"
    /// <summary>
    /// Null or 0 makes LoadModel build a new slip; any other value, negative ones included, is
    /// fetched from the server.
    /// </summary>
    [Parameter]
    public long? GrammatioId { get; set; }

    /// <summary>
    /// Declared for hosts that show the page in a window; the page itself never invokes it.
    /// </summary>
    [Parameter]
    public EventCallback<bool> CloseModal { get; set; }

    /// <summary>
    /// When true, BuildRenderTree leaves out the PageHeader so the page fits inside a host window.
    /// </summary>
    [Parameter]
    public bool InModal { get; set; } = false;

    /// <summary>
    /// Only read while building a new slip: it seeds the debtor, the description, the reason and
    /// the entries of that slip.
    /// </summary>
    [Parameter]
    public TriplotipoDto? CreateFromTriplotipo { get; set; }
    #endregion


    #region "Injected Services"
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    [Inject]
    private IToaster ToasterSrv { get; set; }
    [Inject]
    private NavigationManager NavigationManager { get; set; }
    [Inject]
    private GrammateiaHttpService GrammateiaHttpService { get; set; }
    [Inject]
    private TriplotipaHttpService TriplotipoHttpService { get; set; }
    [Inject]
    private YpalliloiHttpService YpalliloiHttpService { get; set; }
    [Inject]
    private OfeiletesHttpService OfeiletesHttpService { get; set; }

    [Inject]
    private OptionsHttpService SettingsHttpService { get; set; }

    /// <summary>
    /// Used for the alert dialogs in OnDeleteAllEggrafes and OnAddEggrafi, so those handlers need
    /// an ancestor that cascades a DialogFactory.
    /// </summary>
    [CascadingParameter]
    public DialogFactory? Dialogs { get; set; }

    #endregion

    #region "Data "


    /// <summary>
    /// Set by the component reference capture in BuildRenderTree, so it stays null until the
    /// entries card has been drawn at least once. Its Data is the Model.Eggrafes list itself, which
    /// is why handlers call Rebind after changing that list.
    /// </summary>
    public TelerikGrid<GrammatioEggrafiDto> EggrafesGrid;

    #endregion

    #region "Helpers "


    /// <summary>
    /// A slip counts as new while its Id is 0 or below, that is before the server has returned it
    /// with an assigned Id.
    /// </summary>
    private GrammatioFormStateEnum GetFormState()
    {
        if (this.Model.Id <= 0)
        {
            return GrammatioFormStateEnum.Add;
        }
        else
        {
            return GrammatioFormStateEnum.Edit;
        }
    }

    /// <summary>
    /// Drives which controls are enabled and whether charges may be added or cleared.
    /// </summary>
    private enum GrammatioFormStateEnum
    {
        ReadOnly = 1,
        Add = 2,
        Edit = 3
    }

    #endregion
    #region "Menus "
    /// <summary>
    /// Filled by LoadEnergeiesMenu; each SectionId holds an EnergiesMenu value that
    /// OnEnergeiesMenuItemClicked casts back to pick the action.
    /// </summary>
    List<MenuItem> EnergeiesMenu { get; set; }
    /// <summary>
    /// Filled by CreateProsthikiMenuItems; each SectionId holds an EidosEispraksisGrammatiou value
    /// that OnAddEggrafi switches on.
    /// </summary>
    List<MenuItem> ProsthikiXreoseonMenuItems { get; set; }

    /// <summary>
    /// Values are cast to int for MenuItem.SectionId, so changing a number here changes which
    /// action a menu item triggers.
    /// </summary>
    private enum EnergiesMenu
    {
        Akirosi = 1,
        CreateAkirotiko = 2,
        ShowApodeixeisList = 3
    }
    #endregion

    #region "Local State "
    /// <summary>
    /// While true, BuildRenderTree shows the loader and leaves the form and the entries card out of
    /// the tree.
    /// </summary>
    private bool IsLoading { get; set; } = false;
    /// <summary>
    /// The slip being edited. LoadModel, OnSubmit and the cancel actions replace the instance; the
    /// other handlers change it in place.
    /// </summary>
    private GrammatioDto Model { get; set; } = new GrammatioDto();
    /// <summary>
    /// Built over the Model instance in LoadModel, and the form is rendered only once it exists.
    /// </summary>
    private EditContext EditContext;
    /// <summary>
    /// Series choices for the first combo box, loaded once in OnInitializedAsync.
    /// </summary>
    private IList<SeiraGramatiouDto> SeiresGramatiou { get; set; } = new List<SeiraGramatiouDto>();
    /// <summary>
    /// Employees shown in the issuer combo box, taken from the Entries of the service answer.
    /// </summary>
    private IList<YpalilosResponceEntry> Ypalliloi { get; set; } = new List<YpalilosResponceEntry>();
    private IList<AitiologiaGrammatiouDto> Aitiologies { get; set; } = new List<AitiologiaGrammatiouDto>();
    /// <summary>
    /// Passed to the bank account selector as its TrapezaId.
    /// </summary>
    private int? PistosiTrapezaId { get; set; }

    private bool IsEditDisabled { get; set; }

    /// <summary>
    /// Shown in the form as raw markup when not blank; OnSubmit clears it to null, which hides the
    /// block.
    /// </summary>
    public string ValidationErrors { get; set; } = "";

    /// <summary>
    /// Backs the debtor panel. It is rebuilt from the saved slip, from the triplotipo, or from the
    /// debtor fetched when the first charges are picked.
    /// </summary>
    private OfeilethsBasicViewModel OfeilethsModel { get; set; } = new OfeilethsBasicViewModel();
    public OfeilethsBasicViewModelValidator OfeilethsModelValidator = new OfeilethsBasicViewModelValidator();
    /// <summary>
    /// Controls whether PrintPreview is in the render tree at all.
    /// </summary>
    public bool IsPrintingModalOpen { get; set; } = false;
    /// <summary>
    /// Visibility of the window that picks document charges to add.
    /// </summary>
    private bool IsAddXreoseisParastatikoModalOpen { get; set; } = false;
    /// <summary>
    /// Visibility of the window that lists the receipts of this slip.
    /// </summary>
    private bool IsApodeixeisModalOpen { get; set; } = false;
    /// <summary>
    /// Set by OnAddEggrafi for the Apodeixh section.
    /// </summary>
    private bool IsAddXreoseisApodeixeonModalOpen { get; set; } = false;
    /// <summary>
    /// Defaults for new slips. LoadModel reads its members without a null check, so
    /// GetGrammatiaOptions must return an object.
    /// </summary>
    private GrammatioOptionsDto Options { get; set; }
    /// <summary>
    /// Every picked charge accepted so far, passed to the picker as ExistingTriplotipa.
    /// OnDeleteAllEggrafes clears it together with Model.Eggrafes so the two stay in step.
    /// </summary>
    private List<XreoseisGiaEispraxhParastatikouDto> _insertedXreoseisGiaEispraxhParastatikou = new();
    #endregion

    #region "Lifecycle "

    /// <summary>
    /// IsLoading stays true across every awaited load, so the form is not drawn against a
    /// half-built Model. LoadModel runs before the lookup lists because it needs the options and
    /// creates the EditContext.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        this.IsLoading = true;
        this.CreateProsthikiMenuItems();
        await LoadModel();
        SeiresGramatiou = await GrammateiaHttpService.GetSeires();
        Ypalliloi = (await YpalliloiHttpService.GetAll()).Entries;
        Aitiologies = await GrammateiaHttpService.GetAitiologies();
        // Built after the awaited loads; the action bar receives null until then.
        LoadEnergeiesMenu();

        this.IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Yields at most one badge for the action bar. Akyrotiko true gives the warning badge whatever
    /// EinaiEgkyro holds. EinaiEgkyro true with Akyrotiko false gives the success badge.
    /// EinaiEgkyro false with Akyrotiko not true gives the danger badge.
    /// </summary>
    List<EntityStatePreviewItem> GetEntityStates()
    {
        var tmpReturn = new List<EntityStatePreviewItem>();
        // While loading, the action bar shows no badge at all.
        if (IsLoading is true || Model is null)
        {
            return tmpReturn;
        }

        if (Model.EinaiEgkyro is true && Model.Akyrotiko is false)
        {
            tmpReturn.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.success,
                Icon = StatusIcons.check,
                Perigrafi = "Έγκυρο"
            });
        }
        else if (Model.Akyrotiko is true)
        {
            tmpReturn.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.warning,
                Icon = StatusIcons.error,
                Perigrafi = "Ακυρωτικό"
            });
        }
        else if (Model.EinaiEgkyro is false)
        {
            tmpReturn.Add(new EntityStatePreviewItem()
            {
                Color = ThemeColor.danger,
                Icon = StatusIcons.error,
                Perigrafi = "Άκυρωμένο"
            });
        }
        return tmpReturn;
    }
    #endregion

    #region "Crud Methods "
    /// <summary>
    /// Options are fetched first because both the defaults of a new slip and the issuer control
    /// rely on them.
    /// </summary>
    private async Task LoadModel()
    {
        await LoadOptionsAsync();

        // A new slip starts valid, empty, dated today, and takes each default that the options
        // provide; defaults left null stay unset on the DTO.
        if (GrammatioId is null || GrammatioId.Value == 0)
        {
            Model = new();
            Model.EinaiEgkyro = true;
            Model.Eggrafes = new List<GrammatioEggrafiDto>();
            Model.HmerominiaEkdosis = DateTime.Today;
            if (Options.SeiraId is not null)
            {
                Model.SeiraID = Options.SeiraId.Value;
            }
            if (Options.EkdotisId is not null)
            {
                Model.YpallilosID = Options.EkdotisId.Value;
            }
            if (Options.TroposEispraksisId is not null)
            {
                // The option ids are narrowed to short to match the DTO fields, so they must lie
                // within the short range.
                Model.TroposEispraxhsID = (short)Options.TroposEispraksisId.Value;
            }
            if (Options.EispraksiApoId is not null)
            {
                Model.EidosEispraksisID = (short)Options.EispraksiApoId.Value;
            }
            if (Options.TrapezikosLogariasmosId is not null)
            {
                Model.TrapezikosLogariasmosID = Options.TrapezikosLogariasmosId.Value;
            }

            // Seeding from a triplotipo copies its debtor and description, maps its reason, then
            // loads its charges as entries.
            if (CreateFromTriplotipo is not null)
            {
                OfeilethsModel = new OfeilethsBasicViewModel(CreateFromTriplotipo);
                Model.OfeilethsID = CreateFromTriplotipo.OfeilethsId;
                Model.Perigrafi = CreateFromTriplotipo.Perigrafi;

                await SetAitiologiaIdFromAitiologiaIdTriplotipouAsync(CreateFromTriplotipo.AitiologiaId);
                await AddEggrafesTriplotipouAsync();

            }
        }
        else
        {
            // Replaces Model with the server's copy; the debtor panel is built from the same
            // object.
            var grammatio = await GrammateiaHttpService.GetById(GrammatioId.Value);
            this.Model = grammatio;
            this.OfeilethsModel = new OfeilethsBasicViewModel(grammatio);
        }

        // If the server returned no slip, no EditContext is created and BuildRenderTree skips the
        // form.
        if (Model is not null)
        {
            EditContext = new EditContext(Model);
        }

    }

    /// <summary>
    /// Maps a triplotipo reason id to the matching slip reason through the server. A null id or no
    /// match leaves Model.AitiologiaId as it was.
    /// </summary>
    async Task SetAitiologiaIdFromAitiologiaIdTriplotipouAsync(int? aitiologiaId)
    {
        if (aitiologiaId is null)
        {
            return;
        }

        var ait = await GrammateiaHttpService.GetAitiologiaByAitiologiaTriplotipouIdAsync(aitiologiaId.Value);

        if (ait is not null)
        {
            Model.AitiologiaId = ait.Id;
            // The reason list is fetched again so the combo box holds the mapped id among its
            // items.
            Aitiologies = await GrammateiaHttpService.GetAitiologies();
        }
    }

    /// <summary>
    /// The three items map to EnergiesMenu values through SectionId; their order here is the order
    /// shown in the action bar.
    /// </summary>
    void LoadEnergeiesMenu()
    {
        EnergeiesMenu = new List<MenuItem>()
        {
                new MenuItem()
                {
                    Title="Ακύρωση απλή",
                    SectionId = (int)EnergiesMenu.Akirosi
                },
                new MenuItem()
                {
                    Title="Ακύρωση με έκδοση ακυρωτικού",
                    SectionId = (int)EnergiesMenu.CreateAkirotiko
                } ,
                 new MenuItem()
                {
                    Title="Εμφάνιση αποδείξεων γραμματίου",
                    SectionId = (int)EnergiesMenu.ShowApodeixeisList
                } ,
        };
    }

    /// <summary>
    /// Both cancel actions replace Model with the slip the server returns, so the badges and footer
    /// totals reflect the new state after the rerender. Without an answer the slip stays as it was.
    /// </summary>
    async Task OnEnergeiesMenuItemClicked(MenuItem item)
    {
        switch ((EnergiesMenu)item.SectionId)
        {

            case EnergiesMenu.Akirosi:
                Model = await GrammateiaHttpService.AkirosiApli(Model.Id) ?? Model;
                break;

            case EnergiesMenu.CreateAkirotiko:
                Model = await GrammateiaHttpService.CreateAkirotiko(Model.Id) ?? Model;
                break;
            case EnergiesMenu.ShowApodeixeisList:
                IsApodeixeisModalOpen = true;
                break;


        }

        // The grid is rebound after every action, the receipt list included, so the entries
        // reflect a replaced Model.
        EggrafesGrid.Rebind();
        StateHasChanged();
    }

    /// <summary>
    /// Built anew on each read, so every render passes the receipt list a fresh criterion set to
    /// this slip's Id and marked as selected.
    /// </summary>
    List<FilterCriteriaDto> PreDefinedFilterListasApodeixeonCriteria
    {
        get
        {

            var tmpCrit = new ApodeixeisEsodonFilters().GrammatioId;
            tmpCrit.IsSelected = true;
            tmpCrit.Value = Model.Id;
            return new() { tmpCrit };
        }
    }

    /// <summary>
    /// The saved slip returned by the server replaces Model. That is how a new slip gets its
    /// positive Id and becomes locked. Without an answer the slip stays as entered.
    /// </summary>
    private async Task OnSubmit()
    {
        // The loader shows and the form leaves the tree while the save is awaited, because the
        // event handler renders at its first await.
        IsLoading = true;
        this.ValidationErrors = null;

        // The whole Model is sent, entries included.
        Model = await GrammateiaHttpService.SaveAsync(Model) ?? Model;
        this.EditContext.Validate();
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Called by the debtor panel's ModelChanged; a missing id is stored as 0 through
    /// GetValueOrDefault.
    /// </summary>
    void OnOfeilethsChanged(OfeilethsBasicViewModel o)
    {
        Model.OfeilethsID = o.OfeilethsID.GetValueOrDefault();
        StateHasChanged();
    }

    /// <summary>
    /// Clearing the account on each change of collection method keeps an account picked under the
    /// earlier method from being saved with the new one.
    /// </summary>
    void OnTrapoposEispraxisChanged(short res)
    {
        Model.TroposEispraxhsID = res;
        Model.TrapezikosLogariasmosID = null;
    }

    /// <summary>
    /// Copies the account id, number and bank description onto the slip; a null account clears all
    /// three.
    /// </summary>
    void OnTrapezikosLogarismosChanged(TrapezikosLogariasmosDto model)
    {

        Model.TrapezikosLogariasmosArithmos = model?.Arithmos;
        Model.TrapezikosLogariasmosTrapeza = model?.Trapeza?.Perigrafi;
        Model.TrapezikosLogariasmosID = model?.Id;
        Model.TrapezikosLogariasmosArithmos = model?.Arithmos;
        StateHasChanged();

    }


    /// <summary>
    /// Drives the disabled state of the delete button: true only for a slip that has not been
    /// saved.
    /// </summary>
    bool CanDeleteEggrafes()
    {
        if (this.GetFormState() == GrammatioFormStateEnum.Add)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clearing charges is allowed only before the first save. A saved slip only gets an alert.
    /// The cleared charges are offered again by the picker.
    /// </summary>
    async Task OnDeleteAllEggrafes()
    {
        // Saved slips have Id above 0, so GetFormState returns Edit and the clear is refused.
        if (GetFormState() != GrammatioFormStateEnum.Add)
        {
            await Dialogs.AlertAsync("Το γραμμάτιο έχει αποθηκευτεί.Δεν μπορούν να διαγραφούν χρεώσεις.", "Ενημέρωση");
        }
        else
        {
            // Model.Eggrafes is cleared in place, which is why the grid, whose Data is that same
            // list, must be rebound.
            Model.Eggrafes?.Clear();
            _insertedXreoseisGiaEispraxhParastatikou.Clear();
            if (EggrafesGrid is not null)
            {
                EggrafesGrid.Rebind();
            }
        }
    }

    /// <summary>
    /// Turns the charges of CreateFromTriplotipo into slip entries. Only LoadModel calls it, before
    /// the grid exists, so it does not rebind.
    /// </summary>
    private async Task AddEggrafesTriplotipouAsync()
    {
        if (CreateFromTriplotipo is null)
        {
            return;
        }

        // The service answer must not be null, because the filter below runs on it directly.
        var entries = await GrammateiaHttpService.CreateEggrafesFromTriplotipoIdAsync(CreateFromTriplotipo.Id);
        // Entries with a zero total are dropped. For totals 50, 0 and 20 two entries are added and
        // the success toast shows; for totals 0 and 0 nothing is added and the warning shows.
        entries = entries.Where(x => x.SinolikoPoso != decimal.Zero).ToList();
        if (entries.Any())
        {
            if (Model.Eggrafes is null)
            {
                Model.Eggrafes = new List<GrammatioEggrafiDto>();
            }
            Model.Eggrafes.AddRange(entries);

            // A collection kind set already, for example by the options, is kept; only a missing
            // one becomes ParastatikoEsodou.
            if (Model.EidosEispraksisID is null)
            {
                Model.EidosEispraksisID = (short)EidosEispraksisGrammatiou.ParastatikoEsodou;
            }
            ToasterSrv.Success($"Οι χρεώσεις τριπλοτύπου προστέθηκαν επιτυχώς.");
        }
        else
        {
            ToasterSrv.Warning("Οι χρεώσεις δεν έχουν υπόλοιπο.");
        }
    }
    /// <summary>
    /// Called first by LoadModel; everything reading Options depends on it.
    /// </summary>
    private async Task LoadOptionsAsync()
    {
        Options = await SettingsHttpService.GetGrammatiaOptions();
    }
    /// <summary>
    /// The single item carries ParastatikoEsodou as SectionId, so choosing it opens the document
    /// charge picker through OnAddEggrafi.
    /// </summary>
    private void CreateProsthikiMenuItems()
    {
        ProsthikiXreoseonMenuItems = new List<MenuItem>()
        {
            new MenuItem
            { Title="Παραστατικά", SectionId=(int)EidosEispraksisGrammatiou.ParastatikoEsodou}
        };
    }
    /// <summary>
    /// Maps a chosen add item to the window it opens. Section ids outside the two handled values
    /// open nothing and only rerender.
    /// </summary>
    private void OnAddEggrafi(int sectionId)
    {
        System.Console.WriteLine("OnAddEggrafi;" + sectionId);
        if (GetFormState() == GrammatioFormStateEnum.ReadOnly)
        {
            // The alert is started but not awaited, and the method returns at once.
            this.Dialogs.AlertAsync("Δεν μπορούν να προστεθούν χρεώσεις", "Ενημέρωση");
            return;
        }
        switch (sectionId)
        {
            case (int)EidosEispraksisGrammatiou.Apodeixh:
                this.IsAddXreoseisApodeixeonModalOpen = true;
                break;
            case (int)EidosEispraksisGrammatiou.ParastatikoEsodou:
                System.Console.WriteLine("EidosEispraksisGrammatiou.ParastatikoEsodou");
                this.IsAddXreoseisParastatikoModalOpen = true;
                break;
            default:
                break;

        }

        this.StateHasChanged();
    }
    /// <summary>
    /// Awaited by the picker's callback, so the page (the debtor panel too) is drawn again once the
    /// server calls return. The picker window is hidden first, and the grid is rebound at the end.
    /// </summary>
    async Task OnProsthikiXreoseonParastikou(IList<XreoseisGiaEispraxhParastatikouDto> xreoseis)
    {
        // The picker window is hidden before any check, so it closes whether or not the charges
        // are accepted.
        this.IsAddXreoseisParastatikoModalOpen = false;

        //Επαναληπτικός έλεγχος σε περίπτωση που το ui δεν επέστρεψε σωστά το αποτέλεσμα
        if (xreoseis is null || xreoseis.Count == 0)
        {
            ToasterSrv.Warning($"Δεν εππιλέξατε κανένα παραστατικό.");
            return;
        }

        else
        if (xreoseis.Select(x => x.OfeilethsID).Distinct().Count() > 1)
        {
            // Example: charges of debtors 7 and 7 give one distinct debtor and pass; charges of
            // debtors 7 and 9 give two and are refused here.
            ToasterSrv.Warning($"Έχετε επιλέξει παραστατικά απο πολλούς οφειλέτες.");
            return;
        }
        else
        if (Model.OfeilethsID is not null && xreoseis.Select(x => x.OfeilethsID).First() != Model.OfeilethsID)
        {
            // Example: a slip whose debtor is 7 refuses charges of debtor 9, even though all
            // charges share that one debtor.
            ToasterSrv.Warning($"O Οφειλέτης των επιλεγμένων παραστατικών ειναι διαφορετικός απο τον οφειλέτη του γραμματίου.");
            return;
        }

        // The server turns the accepted charges into entries; zero-total entries are then dropped
        // the same way as for a triplotipo.
        IList<GrammatioEggrafiDto> newEggrafes = await GrammateiaHttpService.GetEggrafesFromXreoseisGiaEispraxiParastatikouAsync(xreoseis);
        newEggrafes = newEggrafes.Where(x => x.SinolikoPoso != decimal.Zero).ToList();

        if (newEggrafes.Any())
        {
            if (Model.Eggrafes is null)
            {
                Model.Eggrafes = new List<GrammatioEggrafiDto>();
            }
            // The kind is reset to ParastatikoEsodou when it is missing or when these are the
            // first entries of the slip; otherwise it is kept.
            if (Model.EidosEispraksisID is null || Model.Eggrafes.Count == 0)
            {
                Model.EidosEispraksisID = (short)EidosEispraksisGrammatiou.ParastatikoEsodou;
            }
            // With no debtor chosen yet, the slip and its debtor panel take the first charge's
            // debtor. The checks above guarantee every charge shares that debtor.
            if (Model.OfeilethsID is null)
            {
                // ElementAt(0) is any charge, since the distinct-debtor check has already passed.
                var ofeilethsAp = await OfeiletesHttpService.GetByID(xreoseis.ElementAt(0).OfeilethsID);
                OfeilethsModel = new OfeilethsBasicViewModel(ofeilethsAp);
                Model.OfeilethsID = ofeilethsAp.Id;
            }
            Model.Eggrafes.AddRange(newEggrafes);
            // All picked charges are recorded, including any whose entries were just dropped as
            // zero-total.
            _insertedXreoseisGiaEispraxhParastatikou.AddRange(xreoseis);
            ToasterSrv.Success($"Οι χρεώσεις παραστατικού προστέθηκαν επιτυχώς.");

        }
        else
        {
            ToasterSrv.Warning("Οι χρεώσεις δεν έχουν υπόλοιπο.");
        }

        // Reached only when the checks above pass, so a refused pick leaves the grid as it was.
        EggrafesGrid.Rebind();

    }


    #endregion

    #region "Rendering "
    /// <summary>
    /// Hand-written render tree. The numbers passed to each call are Blazor sequence numbers and
    /// must stay fixed across renders so the diff can match frames, so new frames need numbers not
    /// used elsewhere in the same builder scope.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        string title = "Γραμμάτειο είσπραξης";
        if (!InModal)
        {
            __builder.OpenComponent<PageHeader>(0);
            __builder.AddComponentParameter(1, "Header", title);
            __builder.CloseComponent();
        }
        // The loader is always in the tree and shows or hides itself from the IsLoading parameter.
        __builder.OpenComponent<EgLoader>(2);
        __builder.AddComponentParameter(3, "IsLoading", IsLoading);
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\r\n\r\n\r\n");
        // The action bar gets the menu, its click handler, the state badges on the left and the
        // print and save buttons on the right.
        __builder.OpenComponent<EgDetailActionBar>(5);
        __builder.AddComponentParameter(6, "EnergeiesMenu", EnergeiesMenu);
        __builder.AddComponentParameter(7, "OnEnergeiesMenuItemClicked", new Func<MenuItem, Task>(OnEnergeiesMenuItemClicked));
        // GetEntityStates runs on every render, so the badges follow any change of Model.
        __builder.AddAttribute(8, "LeftAdditionalFragments", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<EgEntityStatePreview>(9);
            __builder2.AddComponentParameter(10, "Items", GetEntityStates());
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(11, "RightAdditionalFragments", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(12, "button");
            __builder2.AddAttribute(13, "title", "Εκτύπωση");
            __builder2.AddAttribute(14, "class", "btn btn-outline-primary btn-sm waves-effect");
            // Opening print only sets the flag; PrintPreview is then added to the tree further
            // down.
            __builder2.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsPrintingModalOpen = true; }));
            __builder2.AddMarkupContent(16, "<i class=\"fa-solid fa-print fa-fw\"></i>");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(17, "\r\n        ");
            __builder2.OpenElement(18, "button");
            __builder2.AddAttribute(19, "title", "Αποθήκευση");
            __builder2.AddAttribute(20, "class", "btn btn-outline-primary btn-sm waves-effect");
            // The lambda returns OnSubmit's task, so Blazor awaits the save and renders when it
            // ends.
            __builder2.AddAttribute(21, "onclick", () => OnSubmit());
            __builder2.AddMarkupContent(22, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση\r\n        ");
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();

        // The form and the entries card are drawn only after loading ends and LoadModel has
        // produced both a slip and its EditContext.
        if (!IsLoading && Model is not null && EditContext is not null)
        {
            __builder.OpenComponent<EditForm>(23);
            __builder.AddComponentParameter(24, "EditContext", EditContext);
            // The EditForm's child content ignores the EditContext argument and calls
            // RenderGrammatioForm, which reads Model directly.
            __builder.AddAttribute(25, "ChildContent", (RenderFragment<EditContext>)(context => RenderGrammatioForm));
            __builder.CloseComponent();
            // Numbering goes on from 182 because RenderGrammatioForm uses 26 to 181.
            __builder.AddMarkupContent(182, "\r\n    ");
            __builder.OpenElement(183, "div");
            __builder.AddAttribute(184, "class", "row g-1");
            __builder.OpenElement(185, "div");
            __builder.AddAttribute(186, "class", "col-12");
            __builder.OpenElement(187, "div");
            __builder.AddAttribute(188, "class", "card mb-1");
            __builder.OpenElement(189, "div");
            __builder.AddAttribute(190, "class", "card-header d-flex align-items-center justify-content-between px-3");
            __builder.AddMarkupContent(191, "<h4 class=\"mb-0\">Εγγραφές</h4>");
            // The toolbar holding the delete and add buttons is drawn only when GetFormState is
            // not ReadOnly.
            if (Model is not null && GetFormState() != GrammatioFormStateEnum.ReadOnly)
            {
                __builder.OpenElement(192, "div");
                __builder.AddAttribute(193, "class", "d-flex gap-1 align-items-center w-100 justify-content-end");
                // The delete button appears only when there are entries, and CanDeleteEggrafes
                // keeps it disabled once the slip is saved.
                if (Model?.Eggrafes is not null && Model.Eggrafes.Any())
                {
                    __builder.OpenElement(194, "button");
                    __builder.AddAttribute(195, "title", "Διαγραφή όλων");
                    __builder.AddAttribute(196, "class", "btn btn-danger btn-sm m-0 ml-1");
                    __builder.AddAttribute(197, "type", "button");
                    __builder.AddAttribute(198, "disabled", !CanDeleteEggrafes());
                    __builder.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDeleteAllEggrafes));
                    __builder.AddMarkupContent(200, "<i class=\"fa-solid fa-trash-can fa-fw\"></i> Διαγραφή\r\n                                ");
                    __builder.CloseElement();
                }
                __builder.OpenElement(201, "span");
                __builder.AddAttribute(202, "style", "position: relative");
                __builder.OpenElement(203, "button");
                __builder.AddAttribute(204, "type", "button");
                __builder.AddAttribute(205, "class", "btn btn-primary btn-sm waves-effect dropdown-toggle");
                __builder.AddAttribute(206, "data-bs-toggle", "dropdown");
                // Adding charges is disabled once the slip has a positive Id, so a saved slip
                // keeps its entries.
                __builder.AddAttribute(207, "disabled", Model.Id > 0);
                __builder.AddAttribute(208, "aria-expanded", "false");
                __builder.AddMarkupContent(209, "<i class=\"fa-solid fa-circle-plus fa-fw me-1\"></i> Προσθήκη\r\n                                ");
                __builder.CloseElement();
                __builder.AddMarkupContent(210, "\r\n                                ");
                __builder.OpenElement(211, "ul");
                __builder.AddAttribute(212, "class", "dropdown-menu");
                // One dropdown button per add item; each closure captures its own item, so the
                // SectionId passed matches the clicked entry.
                foreach (var item in ProsthikiXreoseonMenuItems)
                {
                    __builder.OpenElement(213, "button");
                    __builder.AddAttribute(214, "class", "dropdown-item");
                    __builder.AddAttribute(215, "href", "javascript:void(0)");
                    __builder.AddAttribute(216, "type", "button");
                    __builder.AddAttribute(217, "title", item.Title);
                    __builder.AddAttribute(218, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnAddEggrafi(item.SectionId); }));
                    __builder.AddContent(219, item.Title);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(220, "\r\n                ");
            __builder.OpenElement(221, "div");
            __builder.AddAttribute(222, "class", "card-body");
            // The grid shows Model.Eggrafes directly; the captured reference below is what
            // handlers use to Rebind it.
            __builder.OpenComponent<TelerikGrid<GrammatioEggrafiDto>>(223);
            __builder.AddComponentParameter(224, "Resizable", true);
            __builder.AddComponentParameter(225, "Data", Model.Eggrafes);
            __builder.AddAttribute(226, "GridColumns", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<GridColumn>(227);
                __builder2.AddComponentParameter(228, "Title", "Κ.Α.");
                __builder2.AddComponentParameter(229, "Width", "80px");
                __builder2.AddComponentParameter(230, "Field", "KA");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(231, "\r\n                            ");
                __builder2.OpenComponent<GridColumn>(232);
                __builder2.AddComponentParameter(233, "Title", "Περιγραφή Είδους");
                __builder2.AddComponentParameter(234, "Width", "300px");
                __builder2.AddComponentParameter(235, "Field", "Perigrafi");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(236, "\r\n                            ");
                __builder2.OpenComponent<GridColumn>(237);
                __builder2.AddComponentParameter(238, "Title", "Ποσό");
                __builder2.AddComponentParameter(239, "Width", "80px");
                __builder2.AddComponentParameter(240, "Field", "Poso");
                __builder2.AddComponentParameter(241, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
                // Amount cells cast the row to GrammatioEggrafiDto and format it through
                // ToCurrency.
                __builder2.AddAttribute(242, "Template", (RenderFragment<object>)(ctx => __builder3 =>
                {
                    __builder3.AddContent(243, (ctx as GrammatioEggrafiDto).Poso.ToCurrency());
                }));
                __builder2.AddAttribute(244, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => __builder3 =>
                {
                    __builder3.OpenElement(245, "div");
                    __builder3.AddAttribute(246, "class", "grid-footer");
                    // The footer sums the whole list on every render. Example: entries of 100 and
                    // 24.50 show 124.50 in the currency format; with Eggrafes null the sum is null
                    // as well.
                    __builder3.AddContent(247, Model.Eggrafes?.Sum(x => x.Poso).ToCurrency());
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(248, "\r\n                            ");
                __builder2.OpenComponent<GridColumn>(249);
                __builder2.AddComponentParameter(250, "Title", "ΦΠΑ %");
                __builder2.AddComponentParameter(251, "Width", "40px");
                __builder2.AddComponentParameter(252, "Field", "PosostoFPA");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(253, "\r\n                            ");
                __builder2.OpenComponent<GridColumn>(254);
                __builder2.AddComponentParameter(255, "Title", "Αξία ΦΠΑ");
                __builder2.AddComponentParameter(256, "Width", "60px");
                __builder2.AddComponentParameter(257, "Field", "PosoFPA");
                __builder2.AddComponentParameter(258, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
                __builder2.AddAttribute(259, "Template", (RenderFragment<object>)(ctx => __builder3 =>
                {
                    __builder3.AddContent(260, (ctx as GrammatioEggrafiDto).PosoFPA.ToCurrency());
                }));
                __builder2.AddAttribute(261, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => __builder3 =>
                {
                    __builder3.OpenElement(262, "div");
                    __builder3.AddAttribute(263, "class", "grid-footer");
                    __builder3.AddContent(264, Model.Eggrafes?.Sum(x => x.PosoFPA).ToCurrency());
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(265, "\r\n                            ");
                __builder2.OpenComponent<GridColumn>(266);
                __builder2.AddComponentParameter(267, "Title", "Συν. Ποσό");
                __builder2.AddComponentParameter(268, "Width", "80px");
                __builder2.AddComponentParameter(269, "Field", "SinolikoPoso");
                __builder2.AddComponentParameter(270, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
                __builder2.AddAttribute(271, "Template", (RenderFragment<object>)(ctx => __builder3 =>
                {
                    __builder3.AddContent(272, (ctx as GrammatioEggrafiDto).SinolikoPoso.ToCurrency());
                }));
                __builder2.AddAttribute(273, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => __builder3 =>
                {
                    __builder3.OpenElement(274, "div");
                    __builder3.AddAttribute(275, "class", "grid-footer");
                    __builder3.AddContent(276, Model.Eggrafes?.Sum(x => x.SinolikoPoso).ToCurrency());
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
            }));
            // Shown when the entries list has no rows.
            __builder.AddAttribute(277, "NoDataTemplate", (RenderFragment)(__builder2 =>
            {
                __builder2.AddMarkupContent(278, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
            }));
            // Stores the grid instance each time it renders, so EggrafesGrid points at the current
            // instance.
            __builder.AddComponentReferenceCapture(279, value =>
            {
                EggrafesGrid = (TelerikGrid<GrammatioEggrafiDto>)value;
            });
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        // The charge picker window is always in the tree; IsAddXreoseisParastatikoModalOpen only
        // toggles its visibility.
        __builder.OpenComponent<TelerikWindow>(280);
        __builder.AddComponentParameter(281, "Modal", true);
        __builder.AddComponentParameter(282, "Visible", IsAddXreoseisParastatikoModalOpen);
        __builder.AddComponentParameter(283, "Width", "80vw");
        __builder.AddComponentParameter(284, "Draggable", false);
        __builder.AddAttribute(285, "WindowTitle", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(286, "<strong>Προσθήκη Χρεώσεων (Παραστατικό)</strong>");
        }));
        __builder.AddAttribute(287, "WindowContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<ApodeixhAddXreoseisParastatikou>(288);
            // The charges already accepted are handed back to the picker on every render.
            __builder2.AddComponentParameter(289, "ExistingTriplotipa", _insertedXreoseisGiaEispraxhParastatikou);
            // Passes the slip's debtor, which is null until one is chosen or taken from the first
            // picked charges.
            __builder2.AddComponentParameter(290, "OfeilethsId", Model.OfeilethsID);
            __builder2.AddComponentParameter(291, "ForGrammatio", true);
            // The callback returns the handler's task, so EventCallback awaits the whole add
            // before rendering.
            __builder2.AddComponentParameter(292, "OnProsthikiEggrafonParastatikou", EventCallback.Factory.Create<IList<XreoseisGiaEispraxhParastatikouDto>>(this, res => OnProsthikiXreoseonParastikou(res)));
            __builder2.AddComponentParameter(293, "CloseModal", EventCallback.Factory.Create<bool>(this, () => { IsAddXreoseisParastatikoModalOpen = false; }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(294, "WindowActions", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WindowAction>(295);
            __builder2.AddComponentParameter(296, "Name", "Close");
            __builder2.AddComponentParameter(297, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsAddXreoseisParastatikoModalOpen = false; }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(298, "\r\n\r\n");
        // The receipt list window lists the receipts filtered by this slip's Id through
        // PreDefinedFilterListasApodeixeonCriteria.
        __builder.OpenComponent<TelerikWindow>(299);
        __builder.AddComponentParameter(300, "Modal", true);
        __builder.AddComponentParameter(301, "Visible", IsApodeixeisModalOpen);
        __builder.AddComponentParameter(302, "Width", "95%");
        __builder.AddComponentParameter(303, "Height", "95%");
        __builder.AddComponentParameter(304, "Draggable", false);
        __builder.AddAttribute(305, "WindowTitle", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(306, "<strong>Λίστα Αποδείξεων Γραμματίου</strong>");
        }));
        __builder.AddAttribute(307, "WindowContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<ApodeixeisEsodonList>(308);
            // Read on each render of this window, so the filter always uses the current Model.Id.
            __builder2.AddComponentParameter(309, "PreDefinedFilterCriteria", PreDefinedFilterListasApodeixeonCriteria);
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(310, "WindowActions", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WindowAction>(311);
            __builder2.AddComponentParameter(312, "Name", "Close");
            __builder2.AddComponentParameter(313, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                IsApodeixeisModalOpen = false;
                StateHasChanged();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();

        // PrintPreview exists only while the flag is set, so each opening starts a new instance
        // and closing removes it.
        if (this.IsPrintingModalOpen)
        {
            __builder.OpenComponent<PrintPreview>(314);
            __builder.AddComponentParameter(315, "HasFilters", false);
            // The slip Id is the entity printed; for an unsaved slip it is the Id of the new DTO.
            __builder.AddComponentParameter(316, "EntityId", Model?.Id);
            __builder.AddComponentParameter(317, "PrintHttpService", GrammateiaHttpService);
            __builder.AddComponentParameter(318, "TyposEggrafouId", TiposEggrafou.Esoda_GrammatioEispraxhs);
            __builder.AddComponentParameter(319, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsPrintingModalOpen = false;
                StateHasChanged();
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Draws the header card and the debtor card inside the EditForm. It continues the numbering
    /// from 26 and reads Model, Options and the lookup lists directly.
    /// </summary>
    private void RenderGrammatioForm(RenderTreeBuilder __builder2)
    {
        __builder2.OpenElement(26, "div");
        __builder2.AddAttribute(27, "class", "row g-1");
        __builder2.OpenElement(28, "div");
        __builder2.AddAttribute(29, "class", "col-12 col-md-8");
        __builder2.OpenElement(30, "div");
        __builder2.AddAttribute(31, "class", "card mb-1");
        __builder2.OpenElement(32, "div");
        __builder2.AddAttribute(33, "class", "card-header d-flex align-items-center justify-content-between");
        __builder2.OpenElement(34, "h4");
        __builder2.AddAttribute(35, "class", "mb-0");
        __builder2.AddMarkupContent(36, "Στοιχεία Γραμματίου ");
        // The heading names the slip this one cancels, when the server has filled
        // SeiraAaPouAkironei; otherwise nothing is appended.
        __builder2.AddContent(37, !string.IsNullOrWhiteSpace(Model.SeiraAaPouAkironei) ? $" - Ακυρωτικό του {Model.SeiraAaPouAkironei}" : string.Empty);
        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(38, "\r\n                    ");
        __builder2.OpenElement(39, "div");
        __builder2.AddAttribute(40, "class", "card-body");
        __builder2.OpenElement(41, "div");
        __builder2.AddAttribute(42, "class", "row");

        __builder2.OpenElement(43, "div");
        __builder2.AddAttribute(44, "class", "form-group col-12 col-md-3");
        __builder2.AddMarkupContent(45, "<label>Σειρά</label>\r\n                                ");
        __builder2.OpenComponent<TelerikComboBox<SeiraGramatiouDto, int>>(46);
        __builder2.AddComponentParameter(47, "Id", "SeiraId");
        __builder2.AddComponentParameter(48, "ShowClearButton", true);
        __builder2.AddComponentParameter(49, "Class", "w-100");
        __builder2.AddComponentParameter(50, "Data", SeiresGramatiou);
        __builder2.AddComponentParameter(51, "TextField", "Perigrafi");
        __builder2.AddComponentParameter(52, "ValueField", "Id");
        __builder2.AddComponentParameter(53, "Filterable", true);
        __builder2.AddComponentParameter(54, "FilterOperator", StringFilterOperator.Contains);
        __builder2.AddComponentParameter(55, "ScrollMode", DropDownScrollMode.Virtual);
        __builder2.AddComponentParameter(56, "PageSize", 20);
        // Series, number and issue date are editable only while Model.Id is exactly 0.
        __builder2.AddComponentParameter(57, "Enabled", Model.Id == 0);
        __builder2.AddComponentParameter(58, "ItemHeight", 30m);
        __builder2.AddComponentParameter(59, "Value", Model.SeiraID);
        __builder2.AddComponentParameter(60, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.SeiraID = value; }));
        __builder2.AddComponentParameter(61, "ValueExpression", (Expression<Func<int>>)(() => Model.SeiraID));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(62, "\r\n                            ");

        __builder2.OpenElement(63, "div");
        __builder2.AddAttribute(64, "class", "form-group col-12 col-md-2");
        __builder2.AddMarkupContent(65, "<label>Α/Α</label>\r\n                                ");
        __builder2.OpenComponent<TelerikNumericTextBox<int>>(66);
        __builder2.AddComponentParameter(67, "Decimals", 0);
        __builder2.AddComponentParameter(68, "Arrows", false);
        __builder2.AddComponentParameter(69, "Enabled", Model.Id == 0);
        __builder2.AddComponentParameter(70, "Min", 0);
        __builder2.AddComponentParameter(71, "Value", Model.Arithmos);
        __builder2.AddComponentParameter(72, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.Arithmos = value; }));
        __builder2.AddComponentParameter(73, "ValueExpression", (Expression<Func<int>>)(() => Model.Arithmos));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(74, "\r\n                            ");

        __builder2.OpenElement(75, "div");
        __builder2.AddAttribute(76, "class", "form-group col-12 col-md-3");
        __builder2.AddMarkupContent(77, "<label>Ημ/νία Έκδοσης</label>\r\n                                ");
        __builder2.OpenComponent<TelerikDatePicker<DateTime>>(78);
        __builder2.AddComponentParameter(79, "Format", "dd/MM/yyyy");
        __builder2.AddComponentParameter(80, "Enabled", Model.Id == 0);
        __builder2.AddComponentParameter(81, "Class", "w-100");
        __builder2.AddComponentParameter(82, "Value", Model.HmerominiaEkdosis);
        __builder2.AddComponentParameter(83, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => { Model.HmerominiaEkdosis = value; }));
        __builder2.AddComponentParameter(84, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.HmerominiaEkdosis));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(85, "\r\n                                ");
        __builder2.OpenComponent<ValidationMessage<DateTime>>(86);
        __builder2.AddComponentParameter(87, "For", (Expression<Func<DateTime>>)(() => Model.HmerominiaEkdosis));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(88, "\r\n                            ");

        __builder2.OpenElement(89, "div");
        __builder2.AddAttribute(90, "class", "form-group col-12 col-md-4");
        __builder2.AddMarkupContent(91, "<label>Εκδότης</label>\r\n                                ");
        __builder2.OpenComponent<TelerikComboBox<YpalilosResponceEntry, int>>(92);
        __builder2.AddComponentParameter(93, "Id", "SeiraId");
        __builder2.AddComponentParameter(94, "ShowClearButton", true);
        __builder2.AddComponentParameter(95, "Class", "w-100");
        __builder2.AddComponentParameter(96, "Data", Ypalliloi);
        __builder2.AddComponentParameter(97, "TextField", "Onomateponimo");
        // The issuer stays editable on a saved slip when the options set no default issuer.
        __builder2.AddComponentParameter(98, "Enabled", Options?.EkdotisId is null || Model.Id == 0);
        __builder2.AddComponentParameter(99, "ValueField", "Id");
        __builder2.AddComponentParameter(100, "Filterable", true);
        __builder2.AddComponentParameter(101, "FilterOperator", StringFilterOperator.Contains);
        __builder2.AddComponentParameter(102, "ScrollMode", DropDownScrollMode.Virtual);
        __builder2.AddComponentParameter(103, "PageSize", 20);
        __builder2.AddComponentParameter(104, "ItemHeight", 30m);
        __builder2.AddComponentParameter(105, "Value", Model.YpallilosID);
        __builder2.AddComponentParameter(106, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.YpallilosID = value; }));
        __builder2.AddComponentParameter(107, "ValueExpression", (Expression<Func<int>>)(() => Model.YpallilosID));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(108, "\r\n                            ");

        __builder2.OpenElement(109, "div");
        __builder2.AddAttribute(110, "class", "form-group col-12 col-md-4");
        __builder2.AddMarkupContent(111, "<label>Τρόπος Είσπραξης</label>\r\n                                ");
        __builder2.OpenComponent<TroposPliromisEsodonSelect>(112);
        // A null collection method is shown as Metritois; Model keeps null until the user picks
        // one.
        __builder2.AddComponentParameter(113, "Id", Model.TroposEispraxhsID.GetValueOrDefault((short)TroposEispraxhsEsodonEnum.Metritois));
        __builder2.AddComponentParameter(114, "IdChanged", EventCallback.Factory.Create<short>(this, res => { OnTrapoposEispraxisChanged(res); }));
        __builder2.AddComponentParameter(115, "Enabled", GetFormState() != GrammatioFormStateEnum.ReadOnly);
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(116, "\r\n                                ");
        __builder2.OpenComponent<ValidationMessage<short?>>(117);
        __builder2.AddComponentParameter(118, "For", (Expression<Func<short?>>)(() => Model.TroposEispraxhsID));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(119, "\r\n                            ");

        __builder2.OpenElement(120, "div");
        __builder2.AddAttribute(121, "class", "form-group col-12 col-md-8");
        __builder2.AddMarkupContent(122, "<label>Λογαριασμός*</label>\r\n                                ");
        __builder2.OpenComponent<TrapazikoiLogariasmoiSelect>(123);
        __builder2.AddComponentParameter(124, "TrapezaId", PistosiTrapezaId);
        __builder2.AddComponentParameter(125, "ModelChanged", EventCallback.Factory.Create<TrapezikosLogariasmosDto>(this, res => { OnTrapezikosLogarismosChanged(res); }));
        // The account selector is enabled only for a collection method other than Metritois; with
        // that method the account stays as OnTrapoposEispraxisChanged left it, null.
        __builder2.AddComponentParameter(126, "Enabled", GetFormState() != GrammatioFormStateEnum.ReadOnly && Model.TroposEispraxhsID != (short)TroposEispraxhsEsodonEnum.Metritois);
        __builder2.AddComponentParameter(127, "Id", Model.TrapezikosLogariasmosID);
        // IdChanged sets only the id, while ModelChanged through OnTrapezikosLogarismosChanged
        // also copies the number and bank.
        __builder2.AddComponentParameter(128, "IdChanged", EventCallback.Factory.Create<int?>(this, value => { Model.TrapezikosLogariasmosID = value; }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(129, "\r\n                                ");
        __builder2.OpenComponent<ValidationMessage<int?>>(130);
        __builder2.AddComponentParameter(131, "For", (Expression<Func<int?>>)(() => Model.TrapezikosLogariasmosID));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(132, "\r\n                            ");

        __builder2.OpenElement(133, "div");
        __builder2.AddAttribute(134, "class", "form-group col-12 col-md-12");
        __builder2.AddMarkupContent(135, "<label>Αιτιολογία</label>\r\n                                ");
        __builder2.OpenComponent<TelerikComboBox<AitiologiaGrammatiouDto, int?>>(136);
        __builder2.AddComponentParameter(137, "Id", "AitiologiaId");
        __builder2.AddComponentParameter(138, "ShowClearButton", true);
        __builder2.AddComponentParameter(139, "Class", "w-100");
        __builder2.AddComponentParameter(140, "Data", Aitiologies);
        __builder2.AddComponentParameter(141, "TextField", "Perigrafi");
        __builder2.AddComponentParameter(142, "ValueField", "Id");
        __builder2.AddComponentParameter(143, "Filterable", true);
        __builder2.AddComponentParameter(144, "FilterOperator", StringFilterOperator.Contains);
        __builder2.AddComponentParameter(145, "ScrollMode", DropDownScrollMode.Virtual);
        __builder2.AddComponentParameter(146, "PageSize", 20);
        __builder2.AddComponentParameter(147, "ItemHeight", 30m);
        // The reason stays editable in every state, and its list may have been reloaded by the
        // triplotipo mapping.
        __builder2.AddComponentParameter(148, "Value", Model.AitiologiaId);
        __builder2.AddComponentParameter(149, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { Model.AitiologiaId = value; }));
        __builder2.AddComponentParameter(150, "ValueExpression", (Expression<Func<int?>>)(() => Model.AitiologiaId));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(151, "\r\n                            ");

        __builder2.OpenElement(152, "div");
        __builder2.AddAttribute(153, "class", "form-group col-12 col-md-12");
        __builder2.AddMarkupContent(154, "<label>Περιγραφή</label>\r\n                                ");
        __builder2.OpenComponent<TelerikTextArea>(155);
        __builder2.AddComponentParameter(156, "Name", "Perigrafi");
        __builder2.AddComponentParameter(157, "ResizeMode", (TextAreaResizeMode?)TextAreaResizeMode.Both);
        __builder2.AddComponentParameter(158, "Class", " ");
        __builder2.AddComponentParameter(159, "Width", "100%");
        __builder2.AddComponentParameter(160, "Enabled", true);
        __builder2.AddComponentParameter(161, "Value", Model.Perigrafi);
        __builder2.AddComponentParameter(162, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.Perigrafi = value; }));
        __builder2.AddComponentParameter(163, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
        __builder2.CloseComponent();
        __builder2.CloseElement();

        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.AddMarkupContent(164, "\r\n                <div class=\"col-12 col-md-6\"></div>");
        __builder2.CloseElement();
        __builder2.AddMarkupContent(165, "\r\n            ");
        __builder2.OpenElement(166, "div");
        __builder2.AddAttribute(167, "class", "col-12 col-md-4");
        __builder2.OpenElement(168, "div");
        __builder2.AddAttribute(169, "class", "card mb-1");
        __builder2.AddMarkupContent(170, "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Οφειλέτης</h4></div>\r\n                    ");
        __builder2.OpenElement(171, "div");
        __builder2.AddAttribute(172, "class", "card-body");
        // The debtor panel is locked once the slip has a positive Id. Both of its callbacks write
        // Model.OfeilethsID, storing 0 when the id is null.
        __builder2.OpenComponent<OfeilethsBasicWrite>(173);
        __builder2.AddComponentParameter(174, "OfeilethsId", Model.OfeilethsID);
        __builder2.AddComponentParameter(175, "IsDisabled", Model.Id > 0);
        __builder2.AddComponentParameter(176, "OfeilethsIdChanged", EventCallback.Factory.Create<long?>(this, oId =>
        {
            Model.OfeilethsID = oId.GetValueOrDefault();
            StateHasChanged();
        }));
        __builder2.AddComponentParameter(177, "Model", OfeilethsModel);
        __builder2.AddComponentParameter(178, "ModelChanged", EventCallback.Factory.Create<OfeilethsBasicViewModel>(this, o => { OnOfeilethsChanged(o); }));
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.CloseElement();

        // Blank or null means there is no message block.
        if (!string.IsNullOrWhiteSpace(ValidationErrors))
        {
            __builder2.OpenElement(179, "div");
            __builder2.AddAttribute(180, "class", "form-msgs mt-2 px-2");
            // The text is inserted as markup, so any HTML in ValidationErrors is rendered as
            // elements rather than shown as plain text.
            __builder2.AddContent(181, (MarkupString)ValidationErrors);
            __builder2.CloseElement();
        }
    }
    #endregion
}
