using System.Linq.Expressions;
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using XreoseisGiaEispraxhParastatikouDto = FenraRo.Finance.Core.Abstractions.XreoseisGiaEispraxhParastatikouDto;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.Energeies;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Extensions.Head;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;

/// <summary>
/// Route id 0 means a new receipt; any other value is loaded with GetById in LoadModel. The same id
/// goes to the Akyrotiko and Akirosi windows and is stamped onto every added row's ApodeixhId, so
/// rows added on the new-receipt route carry 0.
/// </summary>
[Authorize]
[Route("/esoda/apodeixeis/{ApodeixhId:int}")]
[Layout(typeof(MainLayout))]
public class ApodeixeisEsodonDetail : ComponentBase
{
    /// <summary>
    ///     Apodeixi Esoda ID
    /// </summary>
    [Parameter]
    public int ApodeixhId { get; set; }

    /// <summary>
    /// Read only by LoadModel while the form is New. Its Perigrafi becomes the Aitiologia, its
    /// Ofeileths fills the Ofeileths card, and its Id becomes a single Parastatiko Xreosi. It is
    /// ignored when a saved receipt is loaded.
    /// </summary>
    [Parameter] public TriplotipoDto? CreateFromParastatiko { get; set; }
    /// <summary>
    /// Same role as CreateFromParastatiko for an Oikothen source. If both are set, the Oikothen
    /// block runs second and its Perigrafi overwrites the Aitiologia.
    /// </summary>
    [Parameter] public OikothenDto? CreateFromOikothen { get; set; }

    /// <summary>
    /// When true, BuildRenderTree leaves out the Title and PageHeader components, so the browser
    /// title and page header are not set by this page.
    /// </summary>
    [Parameter] public bool InModal { get; set; }

    [Parameter] public EventCallback<bool> CloseModal { get; set; }


    /// <summary>
    /// The data service is a local KA store that LoadKaAsync reads first; the HTTP service is
    /// called only when that store is empty.
    /// </summary>
    [Inject] private KaEsodonHttpService KaEsodonHttpSrv { get; set; } = default!;
    [Inject] private KaEsodonDataService KaEsodonDataSrv { get; set; } = default!;
    /// <summary>
    /// Main backend for the page. It serves options, Seires, load by id and save, the three calls
    /// that turn selected Xreoseis into rows, and the Hmerominia Apodosis update. It is also passed
    /// to PrintPreview, cast to BaseHttpSeviceWithReports.
    /// </summary>
    [Inject] private ApodeixeisEsodonHttpService ApodeixeisEsodonHttpSrv { get; set; } = default!;

    /// <summary>
    /// Used by the Oikothen add path to fetch the Ofeileths when the receipt has none yet.
    /// </summary>
    [Inject] private OfeiletesHttpService OfeiletesHttpSrv { get; set; } = default!;

    /// <summary>
    /// Used by the Parastatiko add path for the same Ofeileths lookup.
    /// </summary>
    [Inject] private OfeiletesHttpService OfeiletesHttpService { get; set; } = default!;

    [Inject] private IJSRuntime JSRuntime { get; set; } = default!;
    [Inject] private IToaster ToasterSrv { get; set; } = default!;

    [Inject] private NavigationManager NavigationManager { get; set; } = default!;

    /// <summary>
    /// Supplied by an ancestor component and used for the alert dialogs in OnSubmit, OnAddEggrafi
    /// and OnDeleteAllEggrafes.
    /// </summary>
    [CascadingParameter] public DialogFactory Dialogs { get; set; } = default!;
    /// <summary>
    /// Created in LoadModel over the Model instance present at that moment. The form is rendered
    /// only once it is set.
    /// </summary>
    private EditContext EditContext { get; set; } = default!;
    /// <summary>
    /// Document type sent to PrintPreview together with the receipt id.
    /// </summary>
    public TiposEggrafou TyposEgrafouId => TiposEggrafou.Esoda_ApodeixhEsodon;

    /// <summary>
    /// Captured from the rendered grid by AddComponentReferenceCapture. It is null until the grid
    /// has rendered once, hence the null check before every Rebind.
    /// </summary>
    public TelerikGrid<ApodeixhEsodonEggrafiDto> EggrafesGrid = default!;

    private List<MenuItem> EnergeiesMenu { get; set; } = default!;
    private List<MenuItem> ProsthikiXreoseonMenuItems { get; set; } = default!;

    /// <summary>
    /// Filled only by LoadOptionsAsync, which runs only for a New form, so it stays unset for a
    /// saved receipt. OnIsPosChanged and AllowEispraxiMivevaiomenon both allow for a null value.
    /// </summary>
    private ApodeixeisEsodonOptionsDto ApodeixhOptions { get; set; } = default!;

    private ApodeixhEsodonDto Model { get; set; } = new();
    /// <summary>
    /// FluentValidation validator run in OnSubmit; its errors build the summary in
    /// ValidationErrors. The same validator type is also attached to the EditForm through the
    /// FluentValidator component, which gives the per-field messages.
    /// </summary>
    private readonly ApodeixhEsodonDtoValidator ModelValidator = new();
    /// <summary>
    /// View model shown and edited by OfeilethsBasicWrite. It is rebuilt from a source DTO, a
    /// fetched Ofeileths or the saved receipt, and OnOfeilethsChanged then copies it into Model.
    /// </summary>
    private OfeilethsBasicViewModel OfeilethsModel { get; set; } = new();
    /// <summary>
    /// KA entries handed to the row window and to the Katalogos and Oikothen add windows.
    /// </summary>
    private ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

    /// <summary>
    /// Row opened in the row window. The window is visible only while this is non-null and
    /// IsEggrafiModalOpen is also true.
    /// </summary>
    private ApodeixhEsodonEggrafiDto? SelectedEggrafi { get; set; }

    private int EidosApodeixhsId { get; set; }

    private bool IsLoading { get; set; } = true;

    /// <summary>
    /// Trapeza chosen for the account select and passed to it as TrapezaId. It is not stored in
    /// Model.
    /// </summary>
    private int? PistosiTrapezaId { get; set; }

    /// <summary>
    /// Validator messages from the last failed OnSubmit, joined as an HTML list and rendered as raw
    /// markup under the form. It is cleared at the start of each submit.
    /// </summary>
    private string ValidationErrors { get; set; } = "";

    /// <summary>
    /// Visibility flags, one per modal window in BuildRenderTree. Each window's close action sets
    /// its own flag back to false.
    /// </summary>
    private bool IsEggrafiModalOpen { get; set; }
    private bool IsAddXreoseisKatalogosModalOpen { get; set; }
    private bool IsAddXreoseisOikothenModalOpen { get; set; }
    private bool IsAddXreoseisParastatikoModalOpen { get; set; }
    private bool IsAkirosiModalOpen { get; set; }
    private bool IsAkyrotikoModalOpen { get; set; }
    private bool IsSettingHmerominiaApodosisModalOpen { get; set; }

    /// <summary>
    /// Date edited in the Hmerominia Apodosis window. It is copied from Model on every Ok response
    /// and cleared when that window is closed.
    /// </summary>
    private DateTime? HmerominiaApodosis { get; set; }

    public DrawerItem<EidosApodeixisEnum> SelectedEidosApodixis { get; set; } = default!;

    /// <summary>
    /// Opens PrintPreview. It is set by the Ektyposeis menu and by the print button, and cleared by
    /// PrintPreview's ClosePrint callback.
    /// </summary>
    public bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Katalogos Xreoseis already added in this session. It is passed back to the Katalogos window
    /// as EggrafesApodeixhs and emptied by OnDeleteAllEggrafes.
    /// </summary>
    private readonly List<XreoseisGiaEispraxhKatalogouDto> _insertedXreoseisKatalogou = new();

    /// <summary>
    /// Parastatiko Xreoseis already added, passed to the Parastatiko window as ExistingTriplotipa.
    /// LoadModel replaces its content with the single prefilled Xreosi once that Xreosi's amounts
    /// are recomputed.
    /// </summary>
    private readonly List<XreoseisGiaEispraxhParastatikouDto> _insertedXreoseisGiaEispraxhParastatikou = new();

    /// <summary>
    /// The property pattern is false when ApodeixhOptions is null, which is the case for a saved
    /// receipt. The Katalogos window then shows only the isBebaiomeno true list.
    /// </summary>
    private bool AllowEispraxiMivevaiomenon => ApodeixhOptions is {AllowEispraxiMivevaiomenon: true};

    /// <summary>
    /// Order matters. LoadSeires comes before LoadModel because a New model calls OnSeiraChanged,
    /// which reads SelectedSeira out of Seires. The menus are built last because their disabled
    /// states read the loaded Model and GetFormState.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        // Forces a render so EgLoader shows while the awaits below run.
        StateHasChanged();
        await LoadSeires();
        await LoadModel();
        await LoadKaAsync();
        // EnergeiesMenu is built only here, so its IsDisabled values reflect the state at load
        // time.
        LoadEnergeiesMenu();
        CreateProsthikiMenuItems();
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Sets ApodeixhOptions only on an Ok status; any other status leaves the previous value in
    /// place.
    /// </summary>
    private async Task LoadOptionsAsync()
    {
        var apodeixisOptions = await ApodeixeisEsodonHttpSrv.GetOptions();
        if (apodeixisOptions.StatusCode == MethodStatusCode.Ok)
            ApodeixhOptions = apodeixisOptions.Entry!;
    }

    /// <summary>
    /// For a New form it builds a default model from the options and applies any source DTO;
    /// otherwise it loads the receipt by route id. In either case an EditContext is then created
    /// over whatever Model holds.
    /// </summary>
    private async Task LoadModel()
    {
        if (GetFormState() == ApodeixhFormStateEnum.New)
        {
            await LoadOptionsAsync();
            // Missing option ids become 0 through ?? default. IsPos starts as null so that
            // OnSeiraChanged can take it from the Seira, and HmeromhniaEkdosis is today with no
            // time part.
            Model = new ApodeixhEsodonDto
            {
                IsPos = null,
                SeiraId = ApodeixhOptions.SeiraID,
                YpalilosID = ApodeixhOptions.EkdotisID ?? default,
                EidosApodeixhsID = ApodeixhOptions.EidosApodeixisID ?? default,
                TroposEispraxhsID = ApodeixhOptions.TroposEispraksisID ?? default,
                HmeromhniaEkdosis = DateTime.Today,
                EinaiEgkyro = true,
                Eggrafes = new List<ApodeixhEsodonEggrafiDto>(),
            };
            // Applies the default Seira's IsPos and TrapezikosLogariasmos. It is called without
            // aa, so Model.AA is left untouched.
            OnSeiraChanged();

            if (CreateFromParastatiko != null)
            {
                Model.Aitiologia = CreateFromParastatiko.Perigrafi;
                // OnOfeilethsChanged must run before the Xreosi is built so that Model.OfeilethsId
                // is already set. OnProsthikiXreoseonParastikou then sees the same Ofeileths and
                // skips both its mismatch warning and its Ofeileths lookup.
                OfeilethsModel = new OfeilethsBasicViewModel(CreateFromParastatiko);
                OnOfeilethsChanged(OfeilethsModel);

                // Minimal Xreosi carrying only the document id and the Ofeileths id. The server
                // call inside OnProsthikiXreoseonParastikou turns it into rows.
                var xreosi = new XreoseisGiaEispraxhParastatikouDto();
                xreosi.ID = CreateFromParastatiko.Id;
                xreosi.OfeilethsID = Model.OfeilethsId;
                var xreoseis = new List<XreoseisGiaEispraxhParastatikouDto> {xreosi};

                await OnProsthikiXreoseonParastikou(xreoseis);
                // Amounts are filled in afterwards from the rows just created. For example, rows
                // of 100 and 50 give Ypoloipo and PosoTriplotipou of 150, with Eispraxthen 0.
                // Model.Eggrafes was empty before the call, so the sum covers only these rows.
                xreosi.Ypoloipo = Model.Eggrafes.Sum(x => x.SinolikoPoso);
                xreosi.PosoTriplotipou = Model.Eggrafes.Sum(x => x.SinolikoPoso);
                xreosi.Eispraxthen = 0M;
                // OnProsthikiXreoseonParastikou already added this same object to the list;
                // clearing and re-adding leaves exactly one entry.
                _insertedXreoseisGiaEispraxhParastatikou.Clear();
                _insertedXreoseisGiaEispraxhParastatikou.Add(xreosi);
            }

            if (CreateFromOikothen != null)
            {
                Model.Aitiologia = CreateFromOikothen.Perigrafi;
                OfeilethsModel = new OfeilethsBasicViewModel(CreateFromOikothen);
                OnOfeilethsChanged(OfeilethsModel);

                // Only the id is set. Because Model.OfeilethsId was filled just above,
                // OnProsthikiXreoseonOikothen skips its check of the OfeilethsID on this Xreosi.
                var xreosi = new XreoseisGiaEispraxhOikothenDto();
                xreosi.OikothenID = CreateFromOikothen.Id;
                var xreoseis = new List<XreoseisGiaEispraxhOikothenDto> {xreosi};

                await OnProsthikiXreoseonOikothen(xreoseis);
            }
        }
        else
        {
            // On Ok, HandleApodeixhResponse replaces Model and OfeilethsModel. On failure the
            // empty default Model stays and an error toast is shown.
            var apodeixhResp = await ApodeixeisEsodonHttpSrv.GetById(ApodeixhId);
            if (apodeixhResp.StatusCode == MethodStatusCode.Ok)
            {
                HandleApodeixhResponse(apodeixhResp);
            }
            else
            {
                ToasterSrv.Error("Σφάλμα κατά την φόρτωση των δεδομένων");
            }
        }

        if (Model != null)
        {
            EditContext = new EditContext(Model);
        }
    }


    /// <summary>
    /// Reads the KA list from the local data service. Only when that list is empty does it fetch
    /// every KA entry, map ID, KA and AnalitikiPerigrafi into KaStorageModel and write the result
    /// back, so later loads are served from the store.
    /// </summary>
    private async Task LoadKaAsync()
    {
        KaCollection = await KaEsodonDataSrv.GetAsync();

        if (KaCollection.Count <= 0)
        {
            var result = await KaEsodonHttpSrv.GetAll();
            KaCollection = result.Select(x => new KaStorageModel
            {
                KaId = x.ID,
                Ka = x.KA,
                Perigrafi = x.AnalitikiPerigrafi
            }).ToList();
            await KaEsodonDataSrv.SetAsync(KaCollection);
        }
    }

    /// <summary>
    /// Filled by LoadSeires and left unset if that call fails; SelectedSeira then yields null
    /// through the ?. operator.
    /// </summary>
    private ICollection<SeiraApodeixhsEsodonDto> Seires { get; set; } = default!;

    /// <summary>
    /// Seira whose id matches Model.SeiraId. It is looked up again on each read, so it follows
    /// changes made by the Seira select or by OnIsPosChanged.
    /// </summary>
    private SeiraApodeixhsEsodonDto? SelectedSeira => Seires?.FirstOrDefault(x => x.SeiraId == Model?.SeiraId);

    private async Task LoadSeires()
    {
        var seiresResponse = await ApodeixeisEsodonHttpSrv.GetSeires();
        if (seiresResponse.StatusCode == MethodStatusCode.Ok)
        {
            Seires = seiresResponse.Items!;
        }
    }


    /// <summary>
    /// Both Akirosi actions and SetImerominiaApodosis need the Edit state. Grammatio needs a linked
    /// Grammatio id above 0, and EispraxhProsafksisis needs at least one ApodoxiPliromisKaiTelos
    /// row. The three remaining entries are built disabled.
    /// </summary>
    private void LoadEnergeiesMenu()
    {
        EnergeiesMenu = new List<MenuItem>
        {
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.AkirosiApli,
                Title = "Ακύρωση Απλή",
                IsDisabled = GetFormState() != ApodeixhFormStateEnum.Edit
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.AkirosiAkyrotiko,
                Title = "Ακύρωση με Ακυρωτικό",
                IsDisabled = GetFormState() != ApodeixhFormStateEnum.Edit
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.AddKratiseis,
                Title = "Προσθήκη κρατήσεων",
                IsDisabled = true
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.AfmCheck,
                Title = "Έλεγχος Α.Φ.Μ.",
                IsDisabled = true
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.Grammatio,
                Title = "Εμφάνιση Γραμματείου",
                IsDisabled = (Model?.Grammatio?.Id ?? 0) == 0
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.EispraxhProsafksisis,
                Title = "Είσπραξη προσαυξήσεων",
                IsDisabled = !Model?.Eggrafes?.Any(x =>
                    x.EidosXreosisID == EidosXreosisApodeiksisEnum.ApodoxiPliromisKaiTelos) ?? true
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.SetImerominiaApodosis,
                Title = "Ημ. Απόδοσης",
                IsDisabled = GetFormState() != ApodeixhFormStateEnum.Edit
            },
            new()
            {
                SectionId = (int) EnergeiesApodeixhsEnum.SetTroposProsafksiseon,
                Title = "Τρόπος προσαυξήσεων",
                IsDisabled = true
            }
        };
    }

    /// <summary>
    /// The two Akirosi actions and SetImerominiaApodosis open their windows by setting a flag.
    /// EispraxhProsafksisis only shows a warning, and Grammatio goes through OnShowGrammatio.
    /// Section ids without a case do nothing.
    /// </summary>
    private async Task OnEnergeiesMenuItemClicked(MenuItem item)
    {
        switch (item.SectionId)
        {
            case (int) EnergeiesApodeixhsEnum.AkirosiAkyrotiko:
                IsAkyrotikoModalOpen = true;
                StateHasChanged();
                break;
            case (int) EnergeiesApodeixhsEnum.AkirosiApli:
                IsAkirosiModalOpen = true;
                StateHasChanged();
                break;
            case (int) EnergeiesApodeixhsEnum.EispraxhProsafksisis:
                ToasterSrv.Warning("Η λειτουργία δεν είναι υλοποιημένη ακόμα");
                break;
            case (int) EnergeiesApodeixhsEnum.Grammatio:
                OnShowGrammatio();
                break;
            case (int) EnergeiesApodeixhsEnum.SetImerominiaApodosis:
                IsSettingHmerominiaApodosisModalOpen = true;
                StateHasChanged();
                break;
        }
    }


    /// <summary>
    /// Any Ektyposeis item opens the same PrintPreview for this receipt; the item itself is not
    /// read.
    /// </summary>
    private async Task OnEktyposeisMenuItemClicked(MenuItem item)
    {
        IsPrintingModalOpen = true;
    }

    /// <summary>
    /// Copies every Ofeileths field from the view model into Model. A null OfeilethsID becomes 0,
    /// which the add paths treat as no Ofeileths chosen yet.
    /// </summary>
    private void OnOfeilethsChanged(OfeilethsBasicViewModel o)
    {
        Model.OfeilethsId = o.OfeilethsID ?? 0;
        Model.OfeilethsAFM = o.AFM;
        Model.OfeilethsArithmos = o.Arithmos;
        Model.OfeilethsDOY = o.DOY;
        Model.OfeilethsEpaggelma = o.Epaggelma;
        Model.OfeilethsEponymia = o.Eponymia;
        Model.OfeilethsEponymo = o.Eponymo;
        Model.OfeilethsOdos = o.Odos;
        Model.OfeilethsOnoma = o.Onoma;
        Model.OfeilethsKodikos = o.Kodikos;
        Model.OfeilethsPoli = o.Poli;
        Model.OfeilethsTK = o.TaxidromikosKodikos;
        Model.OfeilethsTilefono = o.Tilefono;
        StateHasChanged();
    }

    /// <summary>
    /// Changing the Trapeza clears the account fields in Model through
    /// OnTrapezikosLogarismosChanged(null), so an account from the previous Trapeza cannot stay
    /// selected.
    /// </summary>
    private void OnPistosiTrapezaIdChanged(int? trapezaId)
    {
        PistosiTrapezaId = trapezaId;
        OnTrapezikosLogarismosChanged(null);
        StateHasChanged();
    }

    /// <summary>
    /// Fills PistosiTrapeza, PistosiArithmos and both TrapezikosLogariasmos fields from the chosen
    /// account. A null model sets all four to null.
    /// </summary>
    private void OnTrapezikosLogarismosChanged(TrapezikosLogariasmosDto? model)
    {
        Model.PistosiTrapeza = model?.Trapeza.Perigrafi;
        Model.PistosiArithmos = model?.Arithmos;
        Model.TrapezikosLogariasmosId = model?.Id;
        Model.TrapezikosLogariasmosArithmos = model?.Arithmos;
        StateHasChanged();
    }

    /// <summary>
    /// An empty list returns with no change. The receipt type becomes Oikothen only if none is set
    /// yet. When Model has no Ofeileths, every Xreosi must share the first one's OfeilethsID, and
    /// that Ofeileths is then fetched and applied; if an Ofeileths is already set, no check is
    /// made. Each Xreosi is then turned into rows by its own server call.
    /// </summary>
    private async Task OnProsthikiXreoseonOikothen(IList<XreoseisGiaEispraxhOikothenDto> xreoseis)
    {
        if (!xreoseis.Any()) return;

        if (Model.EidosApodeixhsID <= 0) Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Oikothen;

        // The window is closed before any await, so it is also hidden when the Ofeileths check
        // returns early.
        IsAddXreoseisOikothenModalOpen = false;
        var firstXreosi = xreoseis.FirstOrDefault();
        if (Model.OfeilethsId == 0)
        {
            if (!xreoseis.All(x => x.OfeilethsID == firstXreosi.OfeilethsID))
            {
                ToasterSrv.Error("Ο οφειλέτης πρέπει να είναι μοναδικός");
                return;
            }

            var ofeilethsDto = await OfeiletesHttpSrv.GetByID(firstXreosi!.OfeilethsID);
            OfeilethsModel = new OfeilethsBasicViewModel(ofeilethsDto);

            OnOfeilethsChanged(OfeilethsModel);
        }

        foreach (var xreosi in xreoseis)
        {
            // One server call per Xreosi, so the new rows follow the order of the selected
            // Xreoseis.
            var eggrafes = await ApodeixeisEsodonHttpSrv.CreateEggrafesFromOikothenId(xreosi.OikothenID);
            Model.Eggrafes ??= new List<ApodeixhEsodonEggrafiDto>();
            foreach (var eggrafi in eggrafes)
            {
                // Rows are stamped with the route id, which is 0 for a new receipt.
                eggrafi.ApodeixhId = ApodeixhId;
                Model.Eggrafes.Add(eggrafi);
            }
        }

        // A blank Aitiologia takes the single Xreosi's Perigrafi. Failing that, it takes the
        // Perigrafi of the only row, but Model.Eggrafes.Count also counts rows added earlier.
        if (string.IsNullOrEmpty(Model.Aitiologia) && xreoseis.Count == 1)
        {
            if (!string.IsNullOrEmpty(firstXreosi!.Perigrafi))
                Model.Aitiologia = firstXreosi.Perigrafi;
            else if (Model.Eggrafes.Count == 1)
                Model.Aitiologia = Model.Eggrafes.First().Perigrafi;
        }

        // Any Aitiologia still blank at this point, for example after selecting two Xreoseis, gets
        // a fixed text.
        if (string.IsNullOrEmpty(Model.Aitiologia))
        {
            Model.Aitiologia = "Διάφορες χρεώσεις";
        }

        // The grid is bound to this same list instance, so it must be rebound to show the rows
        // added in place.
        if (EggrafesGrid != null)
            EggrafesGrid.Rebind();

        ToasterSrv.Success("Οι χρεώσεις οίκοθεν προστέθηκαν επιτυχώς.");
    }


    /// <summary>
    /// A blank Aitiologia takes the single Xreosi's Perigrafi, or a fixed text when there are
    /// several. The receipt type becomes Katalogos only if none is set. The Xreoseis are recorded
    /// in _insertedXreoseisKatalogou, and one server call then builds all their rows.
    /// </summary>
    private async Task OnProsthikiXreoseonKatalogou(IList<XreoseisGiaEispraxhKatalogouDto> xreoseis)
    {
        IsAddXreoseisKatalogosModalOpen = false;
        if (string.IsNullOrWhiteSpace(Model.Aitiologia) && xreoseis.Any())
        {
            if (xreoseis.Count > 1)
            {
                Model.Aitiologia = "Διάφορες οφειλές";
            }
            else
            {
                Model.Aitiologia = xreoseis.First().Perigrafi;
            }
        }

        if (Model.EidosApodeixhsID <= 0) Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Katalogos;

        // Recorded because the Katalogos window receives this list as EggrafesApodeixhs and so
        // knows which Xreoseis are already on the receipt.
        _insertedXreoseisKatalogou.AddRange(xreoseis);
        var eggrafesForApodeixh =
            await ApodeixeisEsodonHttpSrv.CreateEggrafesFromSelectedXreoseisKatalogou(xreoseis);

        Model.Eggrafes ??= new List<ApodeixhEsodonEggrafiDto>();
        foreach (var item in eggrafesForApodeixh)
        {
            item.ApodeixhId = ApodeixhId;
            Model.Eggrafes.Add(item);
        }

        if (EggrafesGrid != null)
            EggrafesGrid.Rebind();

        ToasterSrv.Success("Οι χρεώσεις καταλόγου προστέθηκαν επιτυχώς.");
    }

    /// <summary>
    /// Checks run in this order: empty selection, more than one OfeilethsID among the selection,
    /// then an OfeilethsID different from the receipt's. Each failure stops with a warning and no
    /// change. After that, the type is set only if unset, a missing Ofeileths is fetched from the
    /// first Xreosi, and one server call turns all the Xreoseis into rows.
    /// </summary>
    private async Task OnProsthikiXreoseonParastikou(IList<XreoseisGiaEispraxhParastatikouDto> xreoseis)
    {
        IsAddXreoseisParastatikoModalOpen = false;
        if (xreoseis == null || xreoseis.Count == 0)
        {
            ToasterSrv.Warning("Δεν εππιλέξατε κανένα παραστατικό.");
            return;
        }


        if (xreoseis.Select(x => x.OfeilethsID).Distinct().Count() > 1)
        {
            ToasterSrv.Warning("Έχετε επιλέξει παραστατικά απο πολλούς οφειλέτες.");
            return;
        }


        // Example: a receipt with OfeilethsId 12 and a selection whose OfeilethsID is 15 gives the
        // mismatch warning. With OfeilethsId 0 on the receipt, this check is skipped.
        if (Model.OfeilethsId != 0 && xreoseis.Select(x => x.OfeilethsID).First() != Model.OfeilethsId)
        {
            ToasterSrv.Warning("O Οφειλέτης των επιλεγμένων παραστατικών ειναι διαφορετικός απο τον οφειλέτη του γραμματίου.");
            return;
        }


        if (Model.EidosApodeixhsID <= 0) Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Parastatiko;

        if (Model.OfeilethsId == 0)
        {
            var ofeilethsDto = await OfeiletesHttpService.GetByID(xreoseis.First().OfeilethsID);
            OfeilethsModel = new OfeilethsBasicViewModel(ofeilethsDto);
            OnOfeilethsChanged(OfeilethsModel);
        }


        var eggrafesForApodeidh =
            await ApodeixeisEsodonHttpSrv.GetEggrafesFromXreoseisGiaEispraxiParastatikou(xreoseis);
        if (Model.Eggrafes == null)
            Model.Eggrafes = new List<ApodeixhEsodonEggrafiDto>();
        foreach (var eggrafi in eggrafesForApodeidh)
        {
            eggrafi.ApodeixhId = ApodeixhId;
            Model.Eggrafes.Add(eggrafi);
        }

        // Kept so that the Parastatiko window receives it as ExistingTriplotipa.
        _insertedXreoseisGiaEispraxhParastatikou.AddRange(xreoseis);

        // Only a blank Aitiologia is filled: with a single Xreosi's Perigrafi, or with a fixed
        // text when there are several.
        if (string.IsNullOrEmpty(Model.Aitiologia))
        {
            if (xreoseis.Count == 1)
            {
                Model.Aitiologia = xreoseis.First().Perigrafi;
            }
            else
            {
                Model.Aitiologia = "Διάφορες Οφειλές";
            }
        }

        if (EggrafesGrid != null)
            EggrafesGrid.Rebind();

        ToasterSrv.Success("Οι χρεώσεις παραστατικού προστέθηκαν επιτυχώς.");
    }

    /// <summary>
    /// A row the grid already holds was edited in place by the window and stays where it is.
    /// Otherwise a row with Id 0 is appended, and a row with a non-zero Id replaces the existing
    /// row with the same Id.
    /// </summary>
    private void OnEggrafiChanged(ApodeixhEsodonEggrafiDto eggrafi)
    {
        // When the Id is non-zero but no row matches it, FirstOrDefault returns null and Remove
        // removes nothing, so the row is simply appended.
        if (eggrafi != null && !Model.Eggrafes.Contains(eggrafi))
        {
            if (eggrafi.Id != 0)
            {
                var item = Model.Eggrafes.FirstOrDefault(x => x.Id == eggrafi.Id);
                Model.Eggrafes.Remove(item!);
            }

            Model.Eggrafes.Add(eggrafi);
        }

        // change Apodeixis Type aftomata logika an prostethoun  oikothen/parastatika.
        if (Model.Eggrafes?.Any(x =>
            x.EidosXreosisID != EidosXreosisApodeiksisEnum.Parastatiko &&
            x.EidosXreosisID != EidosXreosisApodeiksisEnum.Oikothen) ?? false)
        {
            // Priority example: rows of kinds Oikothen and Prosafxisi give Katalogos, rows of
            // kinds Oikothen and Parastatiko give Oikothen, and only Parastatiko rows give
            // Parastatiko. An empty list leaves the type unchanged.
            Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Katalogos;
        }
        else if (Model.Eggrafes?.Any(x => x.EidosXreosisID == EidosXreosisApodeiksisEnum.Oikothen) ?? false)
        {
            Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Oikothen;
        }
        else if (Model.Eggrafes?.Any(x => x.EidosXreosisID == EidosXreosisApodeiksisEnum.Parastatiko) ?? false)
        {
            Model.EidosApodeixhsID = (int) EidosApodeixisEnum.Parastatiko;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Applies the chosen Seira's defaults only to an unsaved model. A Model.Id above 0, or a
    /// SeiraId with no matching Seira, changes nothing at all, not even AA.
    /// </summary>
    private void OnSeiraChanged(long? aa = null)
    {
        if (Model.Id > 0)
            return;

        if (SelectedSeira == null)
            return;

        if (SelectedSeira != null)
        {
            // IsPos is taken from the Seira only while it is still null, so a value already chosen
            // on the switch is kept.
            Model.IsPos = Model.IsPos ?? SelectedSeira?.IsPos;

            // A POS Seira prefers its POS account and falls back to the plain one. For example, a
            // POS Seira with no POS account and TrapezikosLogariasmosId 7 sets account 7. Any
            // resulting account switches TroposEispraxhsID to PistosiTrapLogariasmou.
            if (SelectedSeira.IsPos == true)
            {
                Model.TrapezikosLogariasmosId = SelectedSeira?.TrapezikosLogariasmosPosId ??
                                                SelectedSeira?.TrapezikosLogariasmosId;
            }
            else
            {
                Model.TrapezikosLogariasmosId = SelectedSeira?.TrapezikosLogariasmosId;
            }

            if (Model.TrapezikosLogariasmosId != null)
            {
                Model.TroposEispraxhsID = (short) TroposEispraxhsEsodonEnum.PistosiTrapLogariasmou;
            }
        }

        // The number reported by the Seira select is copied to AA only on the new-receipt route,
        // and only when a number is given.
        if (AllowChangeSeira() && aa.HasValue)
        {
            Model.AA = (int) aa.Value;
        }
    }
    
    /// <summary>
    /// Switching IsPos to true moves the model to the options' PosSeiraID, provided the options are
    /// loaded and name one, and then reapplies the Seira defaults. Switching it off changes nothing
    /// else, and for a saved model OnSeiraChanged returns at once.
    /// </summary>
    private void OnIsPosChanged()
    {
        if (Model != null)
        {
            if (Model.IsPos == true)
            {
                if (ApodeixhOptions != null && ApodeixhOptions.PosSeiraID != null)
                {
                    Model.SeiraId = (int) ApodeixhOptions.PosSeiraID;
                }

                OnSeiraChanged();
            }
        }
    }

    /// <summary>
    /// The Seira can change only while the route id is 0; the route id stays 0 after a save made on
    /// that route.
    /// </summary>
    private bool AllowChangeSeira()
    {
        return ApodeixhId == 0;
    }

    /// <summary>
    /// Without a linked Grammatio it shows an info toast; with one it shows a fixed message and
    /// does nothing else.
    /// </summary>
    private void OnShowGrammatio()
    {
        if ((Model.Grammatio?.Id ?? 0) == 0)
        {
            ToasterSrv.Info("Δεν βρέθηκε το γραμμάτιο");
            return;
        }

        ToasterSrv.Success("Η λειτουργία δεν έχει ολοκληρωθεί");
    }

    /// <summary>
    /// Requires a date, otherwise it warns and leaves the window open. The response goes to
    /// OnHandleApodeixhResponse, which closes the window and reloads Model from the returned item.
    /// </summary>
    private async void OnSetImerominiaApodosisSubmitted()
    {
        if (!HmerominiaApodosis.HasValue)
        {
            ToasterSrv.Warning("Το πεδίο Ημερομηνία Απόδοσης είναι απαραίτητο.");
            return;
        }

        var response = await ApodeixeisEsodonHttpSrv.SetHmerominiaApodosis(Model.Id, HmerominiaApodosis.Value);
        OnHandleApodeixhResponse(response);
    }

    /// <summary>
    /// Shared completion path for the Hmerominia Apodosis, Akirosi and Akyrotiko windows. All three
    /// windows are closed whatever the status. Only an Ok status gives the success toast; any other
    /// status leaves HandleApodeixhResponse to show the server message.
    /// </summary>
    private void OnHandleApodeixhResponse(ApodeixhEsodonResponse response)
    {
        IsAkyrotikoModalOpen = false;
        IsAkirosiModalOpen = false;
        IsSettingHmerominiaApodosisModalOpen = false;
        IsLoading = true;
        StateHasChanged();

        if (response.StatusCode == MethodStatusCode.Ok)
        {
            ToasterSrv.Success("Η ενέργεια ολοκληρώθηκε επιτυχώς!");
        }

        HandleApodeixhResponse(response);
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// A ReadOnly receipt gets an alert and is not saved. Otherwise both the EditContext
    /// validation, which drives the per-field messages, and the FluentValidation run must pass
    /// before Save. Only the validator's errors go into the summary.
    /// </summary>
    private async Task OnSubmit()
    {
        if (GetFormState() == ApodeixhFormStateEnum.ReadOnly)
        {
            await Dialogs.AlertAsync("Δεν επιτρέπονται αλλαγές στην απόδειξη", "Ενημέρωση");
            return;
        }

        IsLoading = true;
        ValidationErrors = null;
        EditContext.Validate();

        var result = await ModelValidator.ValidateAsync(Model);
        StateHasChanged();

        if (result.IsValid && EditContext.Validate())
        {
            // The toast reads GetFormState before the model is replaced, so a first save still
            // reports creation. HandleApodeixhResponse then swaps in the saved item, and its Id
            // above 0 takes GetFormState out of New.
            var response = await ApodeixeisEsodonHttpSrv.Save(Model);

            if (response != null)
            {
                if (response.StatusCode == MethodStatusCode.Ok)
                {
                    if (GetFormState() == ApodeixhFormStateEnum.New)
                    {
                        ToasterSrv.Success("Η απόδειξη δημιουργήθηκε επιτυχώς");
                    }
                    else
                    {
                        ToasterSrv.Success("Η απόδειξη ενημερώθηκε επιτυχώς");
                    }
                }
                else
                {
                    ToasterSrv.Warning("Σφάλμα κατά την αποθήκευση των δεδομένων");
                }

                HandleApodeixhResponse(response);
            }
        }
        else
        {
            // Builds an unordered HTML list with one item per validator error message.
            ValidationErrors = "<ul>";
            foreach (var error in result.Errors)
            {
                ValidationErrors += "<li>" + error.ErrorMessage + "</li>";
            }

            ValidationErrors += "</ul>";
        }

        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// A null response is ignored. A non-Ok response only shows its message, if it has one, and
    /// leaves the model as it is. An Ok response replaces OfeilethsModel and Model with the
    /// returned item and copies its HmerominiaApodosis for the date window.
    /// </summary>
    private void HandleApodeixhResponse(ApodeixhEsodonResponse response)
    {
        if (response == null)
            return;

        if (response.StatusCode != MethodStatusCode.Ok)
        {
            if (!string.IsNullOrEmpty(response?.Message))
                ToasterSrv.Warning(response.Message);

            return;
        }

        OfeilethsModel = new OfeilethsBasicViewModel(response.Item);
        Model = response.Item!;
        HmerominiaApodosis = Model.HmerominiaApodosis;

        StateHasChanged();
    }

    /// <summary>
    /// Only a New form allows deleting. In that state the first check already returns true, because
    /// _insertedXreoseisKatalogou is readonly and initialised where it is declared.
    /// </summary>
    private bool CanDeleteEggrafes()
    {
        if (GetFormState() != ApodeixhFormStateEnum.New)
        {
            return false;
        }

        if (_insertedXreoseisKatalogou != null)
        {
            return true;
        }

        if (Model.Eggrafes != null)
        {
            return true;
        }

        if (EggrafesGrid != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Empties both tracking lists along with the rows, so the add windows no longer see the
    /// removed Xreoseis as already taken, and then rebinds the grid.
    /// </summary>
    private async Task OnDeleteAllEggrafes()
    {
        if (GetFormState() != ApodeixhFormStateEnum.New)
            await Dialogs.AlertAsync("Η Απόδειξη έχει αποθηκευτεί.Δεν μπορούν να διαγραφούν χρεώσεις.", "Ενημέρωση");

        _insertedXreoseisKatalogou?.Clear();
        _insertedXreoseisGiaEispraxhParastatikou?.Clear();
        Model.Eggrafes?.Clear();

        if (EggrafesGrid != null)
            EggrafesGrid.Rebind();
    }

    /// <summary>
    /// Values start at 1. The state is never stored, only recomputed by GetFormState on each call.
    /// </summary>
    private enum ApodeixhFormStateEnum
    {
        ReadOnly = 1,
        New = 2,
        Edit = 3
    }

    /// <summary>
    /// Order matters. A route id of 0 with an unsaved model is always New, even if the model says invalid. Invalid or
    /// cancelling receipts, and receipts linked to a Grammatio with an id above 0, are ReadOnly.
    /// Anything else is Edit.
    /// </summary>
    private ApodeixhFormStateEnum GetFormState()
    {
        // Example: on route 0 before the first save the state is New. On route 0 after a save that
        // returned Id 40, the checks below decide between ReadOnly and Edit.
        if (ApodeixhId == 0 && Model.Id <= 0)
        {
            return ApodeixhFormStateEnum.New;
        }

        if (!Model.EinaiEgkyro || Model.AkyromeniApodeixhID.HasValue)
        {
            return ApodeixhFormStateEnum.ReadOnly;
        }

        if (Model.Grammatio != null && Model.Grammatio.Id > 0)
        {
            return ApodeixhFormStateEnum.ReadOnly;
        }

        return ApodeixhFormStateEnum.Edit;
    }

    /// <summary>
    /// Returns no badges while loading, otherwise exactly one. Akyrotiko takes precedence over
    /// EinaiEgkyro, so an Akyrotiko receipt that is EinaiEgkyro still gets the warning badge; a
    /// receipt that is neither EinaiEgkyro nor Akyrotiko gets the danger badge.
    /// </summary>
    private List<EntityStatePreviewItem> GetEntityStates()
    {
        var result = new List<EntityStatePreviewItem>();
        if (IsLoading || Model == null)
        {
            return result;
        }

        if (Model.EinaiEgkyro && !Model.Akyrotiko)
        {
            result.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.primary,
                Icon = StatusIcons.Success,
                Perigrafi = "Έγκυρη"
            });
        }
        else if (Model.Akyrotiko)
        {
            result.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.warning,
                Icon = StatusIcons.Cancel,
                Perigrafi = "Ακυρωτική"
            });
        }
        else
        {
            result.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.danger,
                Icon = StatusIcons.Cancel,
                Perigrafi = "Άκυρωμένη"
            });
        }

        return result;
    }

    /// <summary>
    /// Changing TroposEispraxhsID also clears TrapezikosLogariasmosId, so the account has to be
    /// chosen again.
    /// </summary>
    private void OnTrapoposEispraxisChanged(short res)
    {
        Model.TroposEispraxhsID = res;
        Model.TrapezikosLogariasmosId = null;
    }

    /// <summary>
    /// OnAddEggrafi switches on SectionIds 1, 2 and 4; id 2 reaches the Oikothen window through its
    /// default case.
    /// </summary>
    private void CreateProsthikiMenuItems()
    {
        ProsthikiXreoseonMenuItems = new List<MenuItem>
        {
            new()
            {
                Title = "Κατάλογος",
                SectionId = 1
            },
            new()
            {
                Title = "Οίκοθεν",
                SectionId = 2
            },
            new()
            {
                Title = "Παραστατικό",
                SectionId = 4
            }
        };
    }

    /// <summary>
    /// In the ReadOnly state it shows an alert, which is not awaited, and returns. Otherwise
    /// section 1 opens the Katalogos window, 4 the Parastatiko window, and any other id the
    /// Oikothen window.
    /// </summary>
    private void OnAddEggrafi(int sectionId)
    {
        if (GetFormState() == ApodeixhFormStateEnum.ReadOnly)
        {
            Dialogs.AlertAsync("Η απόδειξη έχει μπεί σε γραμμάτιο είσπραξης.Δεν μπορούν να προστεθούν χρεώσεις",
                "Ενημέρωση");
            return;
        }

        switch (sectionId)
        {
            case 1:
                IsAddXreoseisKatalogosModalOpen = true;
                break;
            case 4:
                IsAddXreoseisParastatikoModalOpen = true;
                break;
            default:
                IsAddXreoseisOikothenModalOpen = true;
                break;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Clearing SelectedEggrafi is enough on its own to hide the window, since visibility needs
    /// both the flag and the row.
    /// </summary>
    private void CloseEggrafiModal()
    {
        IsEggrafiModalOpen = false;
        SelectedEggrafi = null;
    }

    /// <summary>
    /// Also drops the typed date, so the window reopens empty until the next Ok response refills
    /// HmerominiaApodosis.
    /// </summary>
    private void CloseHmerominiaApodosisModal()
    {
        IsSettingHmerominiaApodosisModalOpen = false;
        HmerominiaApodosis = null;
    }

    /// <summary>
    /// Draws, in this order: Title and PageHeader unless InModal, the loader, the action bar, then
    /// the form and rows once loading has finished and an EditContext exists, then every modal
    /// window. The windows are always emitted and shown or hidden through Visible, while
    /// PrintPreview is emitted only while open.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // On the new-receipt route the plain title is used; otherwise Model.AA is appended to it.
        var pageTitle = ApodeixhId == 0 ? "Απόδειξη Εσόδων" : $"Απόδειξη Εσόδων {Model.AA}";

        if (!InModal)
        {
            builder.OpenComponent<Title>(0);
            builder.AddAttribute(1, "value", pageTitle);
            builder.CloseComponent();
            builder.OpenComponent<PageHeader>(2);
            builder.AddAttribute(3, "Header", pageTitle);
            builder.CloseComponent();
        }

        builder.OpenComponent<EgLoader>(4);
        builder.AddAttribute(5, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgDetailActionBar>(6);
        builder.AddAttribute(7, "EnergeiesMenu", (ICollection<MenuItem>) EnergeiesMenu);
        builder.AddAttribute(8, "OnEnergeiesMenuItemClicked", (Func<MenuItem, Task>) OnEnergeiesMenuItemClicked);
        builder.AddAttribute(9, "OnEktyposeisMenuItemClicked", (Func<MenuItem, Task>) OnEktyposeisMenuItemClicked);
        builder.AddAttribute(10, "LeftAdditionalFragments", (RenderFragment) (left =>
        {
            left.OpenComponent<EgEntityStatePreview>(0);
            left.AddAttribute(1, "Items", (ICollection<EntityStatePreviewItem>) GetEntityStates());
            left.CloseComponent();
        }));
        builder.AddAttribute(11, "RightAdditionalFragments", (RenderFragment) RenderActionButtons);
        builder.CloseComponent();

        // Regions 12 and 13 give the form and the grid their own sequence numbering, so RenderForm
        // and RenderEggrafes can both start at 0.
        if (!IsLoading && Model != null && EditContext != null)
        {
            builder.OpenRegion(12);
            RenderForm(builder);
            builder.CloseRegion();

            builder.OpenRegion(13);
            RenderEggrafes(builder);
            builder.CloseRegion();
        }

        // The row window needs a selected row as well as its flag.
        RenderModal(builder, 14, IsEggrafiModalOpen && SelectedEggrafi != null, "60vw", null,
            "Δημιουργία/Προβολή Εγγραφής", RenderEggrafiWindowContent, CloseEggrafiModal);

        RenderModal(builder, 15, IsAddXreoseisKatalogosModalOpen, "95%", "95%",
            "Προσθήκη Χρεώσεων (Κατάλογος)", RenderKatalogosWindowContent,
            () => IsAddXreoseisKatalogosModalOpen = false);

        RenderModal(builder, 16, IsAddXreoseisParastatikoModalOpen, "80vw", null,
            "Προσθήκη Χρεώσεων (Παραστατικό)", RenderParastatikoWindowContent,
            () => IsAddXreoseisParastatikoModalOpen = false);

        RenderModal(builder, 17, IsAddXreoseisOikothenModalOpen, "95%", "90%",
            "Προσθήκη Χρεώσεων (Οίκοθεν)", RenderOikothenWindowContent,
            () => IsAddXreoseisOikothenModalOpen = false);

        RenderModal(builder, 18, IsAkyrotikoModalOpen, "60vw", null,
            "Δημιουργία Ακυρωτικού", RenderAkyrotikoWindowContent,
            () => IsAkyrotikoModalOpen = false);

        RenderModal(builder, 19, IsAkirosiModalOpen, "60vw", null,
            "Ακύρωση", RenderAkirosiWindowContent,
            () => IsAkirosiModalOpen = false);

        RenderModal(builder, 20, IsSettingHmerominiaApodosisModalOpen, "50vw", null,
            "Ημερομηνία Απόδοσης", RenderHmerominiaApodosisWindowContent, CloseHmerominiaApodosisModal);

        // Because it is emitted only while open, PrintPreview is created anew each time it opens.
        // It receives the receipt id, the print service and TyposEgrafouId.
        if (IsPrintingModalOpen)
        {
            builder.OpenComponent<PrintPreview>(21);
            builder.AddAttribute(22, "HasFilters", false);
            builder.AddAttribute(23, "EntityId", (object?) Model?.Id);
            builder.AddAttribute(24, "PrintHttpService", (BaseHttpSeviceWithReports) ApodeixeisEsodonHttpSrv);
            builder.AddAttribute(25, "TyposEggrafouId", TyposEgrafouId);
            // Closing clears the flag and forces a render so that the component is removed.
            builder.AddAttribute(26, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsPrintingModalOpen = false;
                StateHasChanged();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Right-hand buttons of the action bar: print opens the same PrintPreview as the Ektyposeis
    /// menu, and save runs OnSubmit.
    /// </summary>
    private void RenderActionButtons(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "title", "Εκτύπωση");
        builder.AddAttribute(2, "class", "btn btn-outline-primary btn-sm waves-effect");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsPrintingModalOpen = true));
        builder.AddMarkupContent(4, "<i class=\"fa-solid fa-print fa-fw\"></i>");
        builder.CloseElement();

        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "title", "Αποθήκευση");
        builder.AddAttribute(7, "class", "btn btn-outline-primary btn-sm waves-effect");
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
        builder.AddMarkupContent(9, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση");
        builder.CloseElement();
    }

    /// <summary>
    /// EditForm uses the component's EditContext; the child content ignores its context argument
    /// and renders RenderFormContent.
    /// </summary>
    private void RenderForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddAttribute(1, "EditContext", EditContext);
        builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>) (_ => RenderFormContent));
        builder.CloseComponent();
    }

    /// <summary>
    /// ReadOnly is read once here and disables the POS switch, Aitiologia, TroposEispraxhsID and
    /// the account. HmeromhniaEkdosis is editable only while New, the Seira only on route 0, and AA
    /// never. Gaps in the sequence numbers, such as 20 to 22, come from RenderValidationMessage
    /// taking two numbers per call.
    /// </summary>
    private void RenderFormContent(RenderTreeBuilder builder)
    {
        var isReadOnly = GetFormState() == ApodeixhFormStateEnum.ReadOnly;

        // Attaches the validator to the EditForm's EditContext so that the ValidationMessage
        // components below show field errors.
        builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<ApodeixhEsodonDtoValidator>>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row g-1");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-12 col-md-8");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mb-1");
        builder.AddMarkupContent(7,
            "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Βασικά Στοιχεία</h4></div>");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(14, "<label>Σειρά*</label>");
        builder.OpenComponent<ApodeixhSeiraSelect>(15);
        builder.AddAttribute(16, "IsDisabled", !AllowChangeSeira());
        // The Seira select reports a number through SeiraAAChanged, and that number is passed to
        // OnSeiraChanged.
        builder.AddAttribute(17, "SeiraAAChanged", EventCallback.Factory.Create<long>(this, aa => OnSeiraChanged(aa)));
        builder.AddAttribute(18, "SeiraId", Model.SeiraId);
        builder.AddAttribute(19, "SeiraIdChanged", EventCallback.Factory.Create<int?>(this, value => Model.SeiraId = value));
        builder.CloseComponent();
        RenderValidationMessage(builder, 20, () => Model.SeiraId);
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(24, "<label>Α/Α*</label>");
        builder.OpenComponent<TelerikNumericTextBox<int>>(25);
        builder.AddAttribute(26, "Decimals", 0);
        builder.AddAttribute(27, "Arrows", false);
        builder.AddAttribute(28, "Min", 0);
        // Display only: AA comes from the Seira select or from the saved record.
        builder.AddAttribute(29, "Enabled", false);
        builder.AddAttribute(30, "Value", Model.AA);
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.AA = value));
        builder.AddAttribute(32, "ValueExpression", (Expression<Func<int>>) (() => Model.AA));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(35, "<label>Ημ. Έκδοσης*</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(36);
        builder.AddAttribute(37, "Format", "dd/MM/yyyy");
        builder.AddAttribute(38, "Class", "w-100");
        // HmeromhniaEkdosis can be changed only before the first save.
        builder.AddAttribute(39, "Enabled", GetFormState() == ApodeixhFormStateEnum.New);
        builder.AddAttribute(40, "Value", Model.HmeromhniaEkdosis);
        builder.AddAttribute(41, "ValueChanged",
            EventCallback.Factory.Create<DateTime>(this, value => Model.HmeromhniaEkdosis = value));
        builder.AddAttribute(42, "ValueExpression", (Expression<Func<DateTime>>) (() => Model.HmeromhniaEkdosis));
        builder.CloseComponent();
        RenderValidationMessage(builder, 43, () => Model.HmeromhniaEkdosis);
        builder.CloseElement();

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(47, "<label>POS</label>");
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "d-flex justify-content-start mb-sm-0 align-content-start");
        builder.OpenComponent<TelerikSwitch<bool?>>(50);
        builder.AddAttribute(51, "Class", "telerik-switch");
        builder.AddAttribute(52, "Width", "110px");
        builder.AddAttribute(53, "OnLabel", "Ναί");
        builder.AddAttribute(54, "OffLabel", "Όχι");
        builder.AddAttribute(55, "Size", "lg");
        builder.AddAttribute(56, "TrackRounded", "lg");
        builder.AddAttribute(57, "OnChange", EventCallback.Factory.Create<object>(this, OnIsPosChanged));
        builder.AddAttribute(58, "ThumbRounded", "lg");
        builder.AddAttribute(59, "Enabled", !isReadOnly);
        builder.AddAttribute(60, "Value", Model.IsPos);
        builder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => Model.IsPos = value));
        builder.AddAttribute(62, "ValueExpression", (Expression<Func<bool?>>) (() => Model.IsPos));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "row");
        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "form-group col-12 col-md-12");
        builder.AddMarkupContent(67, "<label>Αιτιολογία*</label>");
        builder.OpenElement(68, "textarea");
        builder.AddAttribute(69, "name", "Aitiologia");
        builder.AddAttribute(70, "class", "form-control");
        builder.AddAttribute(71, "rows", "2");
        builder.AddAttribute(72, "cols", "50");
        builder.AddAttribute(73, "disabled", isReadOnly);
        builder.AddAttribute(74, "value", Model.Aitiologia);
        // The binder writes Aitiologia on the textarea's change event, which the browser fires
        // when it loses focus after an edit, not on every key.
        builder.AddAttribute(75, "onchange",
            EventCallback.Factory.CreateBinder(this, value => Model.Aitiologia = value, Model.Aitiologia));
        builder.CloseElement();
        RenderValidationMessage(builder, 76, () => Model.Aitiologia);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "row");

        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "form-group col-12 col-md-4 ");
        builder.AddMarkupContent(82, "<label>Τρόπος Είσπραξης*</label>");
        builder.OpenComponent<TroposPliromisEsodonSelect>(83);
        builder.AddAttribute(84, "Id", Model.TroposEispraxhsID);
        builder.AddAttribute(85, "IdChanged", EventCallback.Factory.Create<short>(this, OnTrapoposEispraxisChanged));
        builder.AddAttribute(86, "Enabled", !isReadOnly);
        builder.CloseComponent();
        RenderValidationMessage(builder, 87, () => Model.TroposEispraxhsID);
        builder.CloseElement();

        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "form-group col-12 col-md-8");
        builder.AddMarkupContent(91, "<label>Λογαριασμός*</label>");
        builder.OpenComponent<TrapazikoiLogariasmoiSelect>(92);
        builder.AddAttribute(93, "TrapezaId", PistosiTrapezaId);
        builder.AddAttribute(94, "ModelChanged",
            EventCallback.Factory.Create<TrapezikosLogariasmosDto>(this, OnTrapezikosLogarismosChanged));
        // The account select is disabled in the ReadOnly state and when TroposEispraxhsID is
        // Metritois.
        builder.AddAttribute(95, "Enabled", !isReadOnly && Model.TroposEispraxhsID != (short) TroposEispraxhsEsodonEnum.Metritois);
        builder.AddAttribute(96, "Id", Model.TrapezikosLogariasmosId);
        builder.AddAttribute(97, "IdChanged",
            EventCallback.Factory.Create<int?>(this, value => Model.TrapezikosLogariasmosId = value));
        builder.CloseComponent();
        RenderValidationMessage(builder, 98, () => Model.TrapezikosLogariasmosId);
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(100, "div");
        builder.AddAttribute(101, "class", "col-12 col-md-4");
        builder.OpenElement(102, "div");
        builder.AddAttribute(103, "class", "card mb-1");
        builder.AddMarkupContent(104,
            "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Οφειλέτης</h4></div>");
        builder.OpenElement(105, "div");
        builder.AddAttribute(106, "class", "card-body");
        builder.OpenComponent<OfeilethsBasicWrite>(107);
        builder.AddAttribute(108, "OfeilethsId", Model.OfeilethsId);
        // Only the id is updated here; the other Ofeileths fields arrive through ModelChanged and
        // OnOfeilethsChanged.
        builder.AddAttribute(109, "OfeilethsIdChanged", EventCallback.Factory.Create<long?>(this, oId =>
        {
            Model.OfeilethsId = oId ?? 0;
            StateHasChanged();
        }));
        builder.AddAttribute(110, "Model", OfeilethsModel);
        // The Ofeileths card is locked as soon as any row exists, which keeps the Ofeileths that
        // the add paths checked against.
        builder.AddAttribute(111, "IsDisabled", Model.Eggrafes != null && Model.Eggrafes.Any());
        builder.AddAttribute(112, "ModelChanged",
            EventCallback.Factory.Create<OfeilethsBasicViewModel>(this, OnOfeilethsChanged));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Summary of validator errors from the last failed submit, rendered as markup.
        if (!string.IsNullOrWhiteSpace(ValidationErrors))
        {
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "form-msgs mt-2 px-2");
            builder.AddContent(115, (MarkupString) ValidationErrors);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Takes two sequence numbers, sequence and sequence + 1, so callers skip one number after each
    /// call.
    /// </summary>
    private static void RenderValidationMessage<TValue>(RenderTreeBuilder builder, int sequence,
        Expression<Func<TValue>> field)
    {
        builder.OpenComponent<ValidationMessage<TValue>>(sequence);
        builder.AddAttribute(sequence + 1, "For", field);
        builder.CloseComponent();
    }

    /// <summary>
    /// The delete and add controls appear only when the form is not ReadOnly, and the delete button
    /// only when rows exist. The grid is bound directly to Model.Eggrafes and its reference is
    /// captured for Rebind.
    /// </summary>
    private void RenderEggrafes(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row g-1");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card mb-1");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "card-header d-flex align-items-center justify-content-between px-3");
        builder.AddMarkupContent(8, "<h4 class=\"mb-0\">Εγγραφές</h4>");
        if (GetFormState() != ApodeixhFormStateEnum.ReadOnly)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex gap-1 align-items-center w-100 justify-content-end");
            // Requires Model.Eggrafes to be non-null; a New model starts with an empty list.
            if (Model.Eggrafes.Any())
            {
                builder.OpenElement(11, "button");
                builder.AddAttribute(12, "title", "Διαγραφή όλων");
                builder.AddAttribute(13, "class", "btn btn-danger btn-sm m-0 ml-1");
                builder.AddAttribute(14, "type", "button");
                builder.AddAttribute(15, "disabled", !CanDeleteEggrafes());
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDeleteAllEggrafes));
                builder.AddMarkupContent(17, "<i class=\"fa-solid fa-trash-can fa-fw\"></i> Διαγραφή");
                builder.CloseElement();
            }

            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "style", "position: relative");
            // Bootstrap opens this dropdown through data-bs-toggle; no component state is
            // involved.
            builder.AddMarkupContent(20,
                "<button type=\"button\" class=\"btn btn-primary btn-sm waves-effect dropdown-toggle\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"><i class=\"fa-solid fa-circle-plus fa-fw me-1\"></i> Προσθήκη</button>");
            builder.OpenElement(21, "ul");
            builder.AddAttribute(22, "class", "dropdown-menu");
            // Each button passes its own item's SectionId to OnAddEggrafi; the foreach variable is
            // a fresh variable per iteration, so each lambda keeps its own item.
            foreach (var item in ProsthikiXreoseonMenuItems)
            {
                builder.OpenElement(23, "button");
                builder.AddAttribute(24, "class", "dropdown-item");
                builder.AddAttribute(25, "href", "javascript:void(0)");
                builder.AddAttribute(26, "type", "button");
                builder.AddAttribute(27, "title", item.Title);
                builder.AddAttribute(28, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => OnAddEggrafi(item.SectionId)));
                builder.AddContent(29, item.Title);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "card-body");
        builder.OpenComponent<TelerikGrid<ApodeixhEsodonEggrafiDto>>(32);
        builder.AddAttribute(33, "Resizable", true);
        builder.AddAttribute(34, "Data", (IEnumerable<ApodeixhEsodonEggrafiDto>) Model.Eggrafes);
        builder.AddAttribute(35, "GridColumns", (RenderFragment) RenderGridColumns);
        builder.AddAttribute(36, "NoDataTemplate",
            (RenderFragment) (noData => noData.AddMarkupContent(0, "<strong>Δεν υπάρχουν εγγραφές.</strong>")));
        // A row opens in the line window ("Δημιουργία/Προβολή Εγγραφής").
        builder.AddAttribute(37, "OnRowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, args =>
        {
            // Holds the grid's item itself, so edits made in the row window apply to the row in
            // Model.Eggrafes.
            SelectedEggrafi = (ApodeixhEsodonEggrafiDto) args.Item;
            IsEggrafiModalOpen = true;
        }));
        // Stores the grid instance so that the add and delete paths can call Rebind.
        builder.AddComponentReferenceCapture(38,
            grid => EggrafesGrid = (TelerikGrid<ApodeixhEsodonEggrafiDto>) grid);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Poso, PosoFPA and SinolikoPoso use the C2 currency format of the current culture. PosostoFPA
    /// is written with two decimals, for example 24 as 24.00 with the culture's separator.
    /// SinolikoPoso also carries the footer total.
    /// </summary>
    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Title", "");
        builder.AddAttribute(2, "Width", "60px");
        builder.AddAttribute(3, "Field", "EidosXreosisPerigrafi");
        builder.AddAttribute(4, "Template",
            (RenderFragment<object>) (context => RenderEidosXreosisIcon((ApodeixhEsodonEggrafiDto) context)));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(5);
        builder.AddAttribute(6, "Field", "ArithmosXreosis");
        builder.AddAttribute(7, "Title", "Α/Α");
        builder.AddAttribute(8, "TextAlign", (ColumnTextAlign?) ColumnTextAlign.Right);
        builder.AddAttribute(9, "Width", "120px");
        builder.AddAttribute(10, "Template",
            (RenderFragment<object>) (item => cell => cell.AddContent(0, ((ApodeixhEsodonEggrafiDto) item).ArithmosXreosis)));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(11);
        builder.AddAttribute(12, "Field", "KA");
        builder.AddAttribute(13, "Title", "K.A.");
        builder.AddAttribute(14, "Width", "100px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(15);
        builder.AddAttribute(16, "Field", "Perigrafi");
        builder.AddAttribute(17, "Title", "Περιγραφή");
        builder.AddAttribute(18, "Width", "250px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(19);
        builder.AddAttribute(20, "Field", "Poso");
        builder.AddAttribute(21, "Title", "Ποσό");
        builder.AddAttribute(22, "TextAlign", (ColumnTextAlign?) ColumnTextAlign.Right);
        builder.AddAttribute(23, "DisplayFormat", "{0:C2}");
        builder.AddAttribute(24, "Width", "120px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(25);
        builder.AddAttribute(26, "Field", "PosostoFPA");
        builder.AddAttribute(27, "Title", "% Φ.Π.Α");
        builder.AddAttribute(28, "TextAlign", (ColumnTextAlign?) ColumnTextAlign.Right);
        builder.AddAttribute(29, "Width", "80px");
        builder.AddAttribute(30, "Template",
            (RenderFragment<object>) (ctx => cell =>
                cell.AddContent(0, ((ApodeixhEsodonEggrafiDto) ctx).PosostoFPA.ToString("F2"))));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(31);
        builder.AddAttribute(32, "Field", "PosoFPA");
        builder.AddAttribute(33, "Title", "Φ.Π.Α.");
        builder.AddAttribute(34, "TextAlign", (ColumnTextAlign?) ColumnTextAlign.Right);
        builder.AddAttribute(35, "DisplayFormat", "{0:C2}");
        builder.AddAttribute(36, "Width", "100px");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(37);
        builder.AddAttribute(38, "Field", "SinolikoPoso");
        builder.AddAttribute(39, "Title", "Σύνολο");
        builder.AddAttribute(40, "TextAlign", (ColumnTextAlign?) ColumnTextAlign.Right);
        builder.AddAttribute(41, "DisplayFormat", "{0:C2}");
        builder.AddAttribute(42, "Width", "140px");
        builder.AddAttribute(43, "FooterTemplate",
            (RenderFragment<FooterTemplateContext>) (context => RenderSinolikoFooter(context)));
        builder.CloseComponent();
    }

    /// <summary>
    /// ApodoxiPliromisKaiTelos shares the Oikothen icon and Prosafxisi shares the Katalogos icon;
    /// any other kind gets an empty icon titled with a dash. The tooltip targets icons that carry a
    /// title attribute.
    /// </summary>
    private static RenderFragment RenderEidosXreosisIcon(ApodeixhEsodonEggrafiDto eggrafi) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-center my-auto");
        builder.OpenComponent<TelerikTooltip>(2);
        builder.AddAttribute(3, "TargetSelector", "i[title]");
        builder.CloseComponent();

        switch (eggrafi.EidosXreosisID)
        {
            case EidosXreosisApodeiksisEnum.Oikothen:
            case EidosXreosisApodeiksisEnum.ApodoxiPliromisKaiTelos:
                builder.AddMarkupContent(4,
                    "<span class=\"fa-stack \"><i class=\"fa-solid fa-square fa-stack-2x \" style=\"color: var(--bs-primary)\"></i><i title=\"Οίκοθεν\" class=\"fa-solid fa-o fa-stack-1x fa-inverse\"></i></span>");
                break;
            case EidosXreosisApodeiksisEnum.Katalogos:
            case EidosXreosisApodeiksisEnum.Prosafxisi:
                builder.AddMarkupContent(5,
                    "<span class=\"fa-stack \"><i class=\"fa-solid fa-square fa-stack-2x\" style=\"color: var(--bs-primary)\"></i><i title=\"Κατάλογος\" class=\"fa-solid fa-k fa-stack-1x fa-inverse\"></i></span>");
                break;
            case EidosXreosisApodeiksisEnum.Parastatiko:
                builder.AddMarkupContent(6,
                    "<span class=\"fa-stack \"><i class=\"fa-solid fa-square fa-stack-2x\" style=\"color: var(--bs-primary)\"></i><i title=\"Παραστατικό\" class=\"fa-solid fa-pi fa-stack-1x fa-inverse\"></i></span>");
                break;
            default:
                builder.AddMarkupContent(7, "<i title=\"-\"></i>");
                break;
        }

        builder.CloseElement();
    };

    /// <summary>
    /// The total is computed from Model.Eggrafes. When the grid also reports a Sum aggregate for
    /// SinolikoPoso and it differs, both are shown: a total of 150 with an aggregate of 100 gives
    /// 150(100) €. Otherwise only the total and the euro sign are shown.
    /// </summary>
    private RenderFragment RenderSinolikoFooter(FooterTemplateContext context) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-content-end");

        var aggregateSum = (decimal?) context?.AggregateResults
            .FirstOrDefault(r => r.AggregateMethodName == "Sum" && r.Member == "SinolikoPoso")?.Value;
        var total = Model.Eggrafes.Sum(x => x.SinolikoPoso);

        var text = !aggregateSum.HasValue || aggregateSum.Value == total
            ? total + "€"
            : $"{total}({aggregateSum}) €";

        builder.AddContent(2, text);
        builder.CloseElement();
    };

    /// <summary>
    /// Each window sits in its own region, so every call can reuse sequences 0 to 8. Height is set
    /// only when one is given. The single Close action runs onClose through an EventCallback, which
    /// re-renders the page afterwards.
    /// </summary>
    private void RenderModal(RenderTreeBuilder builder, int sequence, bool visible, string width, string? height,
        string title, RenderFragment content, Action onClose)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddAttribute(1, "Modal", true);
        builder.AddAttribute(2, "Visible", visible);
        builder.AddAttribute(3, "Width", width);
        if (height != null)
            builder.AddAttribute(4, "Height", height);
        builder.AddAttribute(5, "Draggable", false);
        builder.AddAttribute(6, "WindowTitle", (RenderFragment) (header =>
        {
            header.OpenElement(0, "strong");
            header.AddContent(1, title);
            header.CloseElement();
        }));
        builder.AddAttribute(7, "WindowContent", content);
        builder.AddAttribute(8, "WindowActions", (RenderFragment) (actions =>
        {
            actions.OpenComponent<WindowAction>(0);
            actions.AddAttribute(1, "Name", "Close");
            actions.AddAttribute(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClose));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Edits come back through EggrafiChanged to OnEggrafiChanged; cancel closes the window and
    /// clears the selection.
    /// </summary>
    private void RenderEggrafiWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "min-height: 200px;");
        builder.OpenComponent<ApodeixhEsodonEggrafiDetail>(2);
        builder.AddAttribute(3, "Model", SelectedEggrafi);
        builder.AddAttribute(4, "KaCollection", KaCollection);
        builder.AddAttribute(5, "CancelClick", EventCallback.Factory.Create<bool>(this, CloseEggrafiModal));
        builder.AddAttribute(6, "EggrafiChanged",
            EventCallback.Factory.Create<ApodeixhEsodonEggrafiDto>(this, OnEggrafiChanged));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// When the options allow it, two tabs show the isBebaiomeno true and false lists; otherwise
    /// only the isBebaiomeno true list is shown.
    /// </summary>
    private void RenderKatalogosWindowContent(RenderTreeBuilder builder)
    {
        if (AllowEispraxiMivevaiomenon)
        {
            builder.OpenComponent<TelerikTabStrip>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment) (tabs =>
            {
                RenderKatalogosTab(tabs, 0, "Βεβαιωμένοι Χρηματικοί Κατάλογοι", true);
                RenderKatalogosTab(tabs, 1, "Μη Βεβαιωμένοι Χρηματικοί Κατάλογοι", false);
            }));
            builder.CloseComponent();
            return;
        }

        builder.OpenRegion(2);
        RenderXreoseisKatalogou(builder, true);
        builder.CloseRegion();
    }

    private void RenderKatalogosTab(RenderTreeBuilder builder, int sequence, string title, bool isBebaiomeno)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", title);
        builder.AddAttribute(2, "ChildContent", (RenderFragment) (tab => RenderXreoseisKatalogou(tab, isBebaiomeno)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The window receives the already-added Katalogos Xreoseis, Model.OfeilethsId,
    /// HmeromhniaEkdosis without its time part as reference date, and the KA list. Its selection
    /// comes back through OnProsthikiXreoseonKatalogou.
    /// </summary>
    private void RenderXreoseisKatalogou(RenderTreeBuilder builder, bool isBebaiomeno)
    {
        builder.OpenComponent<ApodeixhAddXreoseisKatalogou>(0);
        builder.AddAttribute(1, "EggrafesApodeixhs", (ICollection<XreoseisGiaEispraxhKatalogouDto>) _insertedXreoseisKatalogou);
        builder.AddAttribute(2, "OfeilethsId", Model.OfeilethsId);
        builder.AddAttribute(3, "HmeromhniaAnaforas", Model.HmeromhniaEkdosis.Date);
        builder.AddAttribute(4, "KaCollection", KaCollection);
        builder.AddAttribute(5, "IsBebaiomeno", isBebaiomeno);
        builder.AddAttribute(6, "OnProsthikiEggrafonKatalogou",
            EventCallback.Factory.Create<IList<XreoseisGiaEispraxhKatalogouDto>>(this, OnProsthikiXreoseonKatalogou));
        builder.AddAttribute(7, "CloseModal",
            EventCallback.Factory.Create<bool>(this, () => IsAddXreoseisKatalogosModalOpen = false));
        builder.CloseComponent();
    }

    /// <summary>
    /// Passes the already-added Parastatiko Xreoseis and Model.OfeilethsId; the selection comes
    /// back through OnProsthikiXreoseonParastikou.
    /// </summary>
    private void RenderParastatikoWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ApodeixhAddXreoseisParastatikou>(0);
        builder.AddAttribute(1, "ExistingTriplotipa",
            (ICollection<XreoseisGiaEispraxhParastatikouDto>) _insertedXreoseisGiaEispraxhParastatikou);
        builder.AddAttribute(2, "OfeilethsId", Model.OfeilethsId);
        builder.AddAttribute(3, "OnProsthikiEggrafonParastatikou",
            EventCallback.Factory.Create<IList<XreoseisGiaEispraxhParastatikouDto>>(this, OnProsthikiXreoseonParastikou));
        builder.AddAttribute(4, "CloseModal",
            EventCallback.Factory.Create<bool>(this, () => IsAddXreoseisParastatikoModalOpen = false));
        builder.CloseComponent();
    }

    /// <summary>
    /// Unlike the other add windows, this one receives the receipt's own Eggrafes list rather than
    /// a separate tracking list.
    /// </summary>
    private void RenderOikothenWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ApodeixhAddXreoseisOikothen>(0);
        builder.AddAttribute(1, "EggrafesApodeixhs", Model.Eggrafes);
        builder.AddAttribute(2, "OfeilethsId", Model.OfeilethsId);
        builder.AddAttribute(3, "KaCollection", KaCollection);
        builder.AddAttribute(4, "OnProsthikiEggrafonOikothen",
            EventCallback.Factory.Create<IList<XreoseisGiaEispraxhOikothenDto>>(this, OnProsthikiXreoseonOikothen));
        builder.AddAttribute(5, "CloseModal",
            EventCallback.Factory.Create<bool>(this, () => IsAddXreoseisOikothenModalOpen = false));
        builder.CloseComponent();
    }

    /// <summary>
    /// Receives the route id as a long and reports through OnHandleApodeixhResponse, which closes
    /// the window and reloads Model.
    /// </summary>
    private void RenderAkyrotikoWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ApodeixhAkyrotiko>(0);
        builder.AddAttribute(1, "ApodeixhId", (long) ApodeixhId);
        builder.AddAttribute(2, "CancelClick", EventCallback.Factory.Create<bool>(this, () => IsAkyrotikoModalOpen = false));
        builder.AddAttribute(3, "OnComplete",
            EventCallback.Factory.Create<ApodeixhEsodonResponse>(this, OnHandleApodeixhResponse));
        builder.CloseComponent();
    }

    /// <summary>
    /// Same wiring as the Akyrotiko window, for the ApodeixhAkyrosiApli component.
    /// </summary>
    private void RenderAkirosiWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ApodeixhAkyrosiApli>(0);
        builder.AddAttribute(1, "ApodeixhId", (long) ApodeixhId);
        builder.AddAttribute(2, "CancelClick", EventCallback.Factory.Create<bool>(this, () => IsAkirosiModalOpen = false));
        builder.AddAttribute(3, "OnComplete",
            EventCallback.Factory.Create<ApodeixhEsodonResponse>(this, OnHandleApodeixhResponse));
        builder.CloseComponent();
    }

    /// <summary>
    /// Nullable date picker bound to HmerominiaApodosis. Save runs
    /// OnSetImerominiaApodosisSubmitted, which refuses an empty date, and close clears the date and
    /// hides the window.
    /// </summary>
    private void RenderHmerominiaApodosisWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "form");
        builder.AddAttribute(1, "class", "form");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-group col-12");
        builder.AddMarkupContent(6, "<label>Ημερομηνία*</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(7);
        builder.AddAttribute(8, "Format", "dd/MM/yyyy");
        builder.AddAttribute(9, "Value", HmerominiaApodosis);
        builder.AddAttribute(10, "ValueChanged",
            EventCallback.Factory.Create<DateTime?>(this, value => HmerominiaApodosis = value));
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<DateTime?>>) (() => HmerominiaApodosis));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "d-flex flex-wrap align-items-center mt-2");
        builder.OpenElement(14, "button");
        builder.AddAttribute(15, "class", "btn btn-primary btn-sm m-0 mr-1");
        builder.AddAttribute(16, "type", "button");
        builder.AddAttribute(17, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, OnSetImerominiaApodosisSubmitted));
        builder.AddMarkupContent(18, "<i class=\"fa-regular fa-floppy-disk fa-fw\"></i> Αποθήκευση");
        builder.CloseElement();
        builder.OpenElement(19, "button");
        builder.AddAttribute(20, "class", "btn btn-warning btn-sm mb-0");
        builder.AddAttribute(21, "type", "button");
        builder.AddAttribute(22, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, CloseHmerominiaApodosisModal));
        builder.AddMarkupContent(23, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }
}
