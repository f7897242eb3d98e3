using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.ParastatikaEsodon;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;
using FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.ViewModels;
using FenraRo.Finance.Revenue.Core.Events;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using Telerik.FontIcons;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.Triplotipa
{
    /// <summary>
    /// The :long route constraint means the last path segment must parse as a long, and that value
    /// binds to TriplotipoId. LoadModel treats the value 0 as a new receipt and any other value as
    /// an id to fetch.
    /// </summary>
    [Layout(typeof(MainLayout))]
    [Route("/esoda/triplotipa/{TriplotipoId:long}")]
    [Authorize]
    public class TriplotipaDetail : ComponentBase
    {
        [Inject] private IJSRuntime JSRuntime { get; set; }

        [Inject] private IToaster ToasterSrv { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; } = default!;

        /// <summary>
        /// This one service loads the receipt and its lookups, saves, runs the cancel actions and
        /// builds lines from catalog ids. BuildRenderTree also passes it to PrintPreview as the
        /// print service.
        /// </summary>
        [Inject] private TriplotipaHttpService TriplotipaHttpService { get; set; }
        [Inject] private YpalliloiHttpService YpalliloiHttpService { get; set; }
        [Inject] private OptionsHttpService OptionsHttpService { get; set; }

        [CascadingParameter] public Telerik.Blazor.DialogFactory Dialogs { get; set; }

        /// <summary>
        /// GetFormState treats null and any value at or below 0 as Add. LoadModel treats only
        /// exactly 0 as new. SaveAsync overwrites this property with the saved id, so later reloads
        /// fetch that receipt.
        /// </summary>
        [Parameter] public long? TriplotipoId { get; set; }
        [Parameter] public EventCallback<bool> CloseModal { get; set; }
        /// <summary>
        /// When true, BuildRenderTree leaves out the PageHeader. The rest of the layout does not
        /// change.
        /// </summary>
        [Parameter] public bool InModal { get; set; } = false;


        /// <summary>
        /// The print button sets this flag. PrintPreview is in the render tree only while the flag
        /// is true, and its ClosePrint callback clears it.
        /// </summary>
        public bool IsPrintingModalOpen { get; set; }
        /// <summary>
        /// A lifted comparison with a null TriplotipoId is false, so null yields Add. Only Add or
        /// Edit can come back from this method, never ReadOnly.
        /// </summary>
        TriplotipaFormStateEnum GetFormState()
        {
            return TriplotipoId > 0 ? TriplotipaFormStateEnum.Edit : TriplotipaFormStateEnum.Add;
        }

        #region Fields & Properties

        /// <summary>
        /// Model starts as an empty DTO so that render code which dereferences it, such as the
        /// voucher window title, has an object before LoadModel finishes.
        /// </summary>
        TriplotipoDto Model { get; set; } = new TriplotipoDto();

        /// <summary>
        /// LoadModel builds this over whichever Model instance it has just loaded. The EditForm is
        /// drawn only while it is non-null.
        /// </summary>
        EditContext EditContext;

        /// <summary>
        /// This list and the five below it are filled once in OnInitializedAsync and bound as data
        /// to the combo boxes in BuildRenderTree.
        /// </summary>
        IList<EidosParastatikouEsodonDto> EidiParastatikouEsodon { get; set; } = new List<EidosParastatikouEsodonDto>();
        IList<SeiraTriplotipouDto> SeiresTriplotipou { get; set; } = new List<SeiraTriplotipouDto>();
        IList<YpalilosResponceEntry> Ypalliloi { get; set; } = new List<YpalilosResponceEntry>();
        IList<AitiologiaTriplotipouDto> Aitiologies { get; set; } = new List<AitiologiaTriplotipouDto>();
        IList<AforaTriplotipouDto> AforaTriplotipou { get; set; } = new List<AforaTriplotipouDto>();
        IList<TroposPliromis> TropoiPliromis { get; set; } = new List<TroposPliromis>();
        /// <summary>
        /// Holds catalog ids whose lines are on this receipt. They come either from the selection
        /// window or, for a loaded XrimatikosKatalogos receipt, from the server. A non-empty list
        /// makes OnSubmit open the parameter window instead of saving. OnDeleteAllEggrafes resets
        /// it.
        /// </summary>
        IList<long> InsertedXkIds { get; set; } = new List<long>();
        /// <summary>
        /// OnSubmit copies this list into the request as OikothenIds, but only when it has at least
        /// one id.
        /// </summary>
        IList<long> InsertedOikothenIds { get; set; } = new List<long>();
        /// <summary>
        /// KaEsodonSelect fills this through its KaCollected callback. Both the KA column template
        /// and OnKaIdChanged look codes up in it, so it stays empty until a line editor has
        /// rendered that selector.
        /// </summary>
        ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

        /// <summary>
        /// For an existing receipt this is rebuilt from the loaded DTO. It is handed to
        /// OfeilethsBasicWrite as that control's Model.
        /// </summary>
        OfeilethsBasicViewModel OfeilethsModel { get; set; } = new OfeilethsBasicViewModel();
        public OfeilethsBasicViewModelValidator OfeilethsModelValidator = new OfeilethsBasicViewModelValidator();

        /// <summary>
        /// When it holds non-whitespace text, this string is rendered below the form as a
        /// MarkupString, so its content is emitted as HTML rather than encoded text. OnSubmit
        /// resets it to null.
        /// </summary>
        public string ValidationErrors { get; set; } = "";


        /// <summary>
        /// A new request is built on each OnSubmit and carries Model plus the catalog options. The
        /// parameter window binds its two switches and its date to this object, and SaveAsync sends
        /// it, so it must exist before that window opens.
        /// </summary>
        CreateOrUpdateTriplotipoFromUiRequest CreateOrUpdateRequest { get; set; }

        bool IsCreateGrammatioModalOpen { get; set; }
        bool IsSetVevaiosiParametersModalOpen { get; set; }

        /// <summary>
        /// Stays null until OnInitializedAsync calls LoadEnergeiesMenu, so the first render passes
        /// null to EgDetailActionBar.
        /// </summary>
        List<MenuItem> EnergeiesMenu { get; set; }
        /// <summary>
        /// Gives the tooltip and the caption of the add button. An AforaId of Apeftheias, 0 or any
        /// other value falls through to the default caption.
        /// </summary>
        public string ProsthikiTitle
        {
            get
            {
                switch (Model?.AforaId)
                {
                    case (int)TriplotipoAfora.XrimatikosKatalogos:
                        return "Προσθήκη Χρηματικού Καταλόγου";
                    case (int)TriplotipoAfora.Veveotiko:
                        return "Προσθήκη Βεβαιωτικού Σημείωματος";
                    default:
                        return "Προσθήκη εγγραφής";
                }
            }
        }
        #endregion
        /// <summary>
        /// While true, BuildRenderTree skips the form and the grid, and GetEntityStates returns no
        /// badges. Only EgLoader and the action bar show.
        /// </summary>
        bool IsLoading { get; set; } = false;
        /// <summary>
        /// Governs the Edit and Delete buttons in the grid, the amount editors and AllowEdit on the
        /// KA selector. These are on only for Apeftheias receipts that have no GrammatioId.
        /// </summary>
        bool IsEditEggrafesEnabled
        {
            get => Model != null && Model.AforaId == (int)TriplotipoAfora.Apeftheias && !Model.GrammatioId.HasValue;
        }
        /// <summary>
        /// The add button depends only on whether a GrammatioId is linked. AforaId plays no part
        /// here.
        /// </summary>
        bool IsAddEggrafesEnabled
        {
            get => Model != null && Model.GrammatioId == null;
        }

        /// <summary>
        /// LoadModel fetches this again on every call. Its EkdotisId, SeiraId and AforaId fill the
        /// defaults of a new receipt, and its Fpa seeds the VAT rate of new Apeftheias lines.
        /// </summary>
        TriplotipoOptionsDto OptionsDto { get; set; }
        /// <summary>
        /// Loading happens in a fixed order: the model first, then the lookups one after another,
        /// then the menu. IsLoading hides the form for the whole sequence, so the combos never
        /// render with half-filled lists.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;

            // This has to run before LoadEnergeiesMenu, because the menu reads Model.GrammatioId
            // to choose the label of its third item.
            await LoadModel();

            EidiParastatikouEsodon = await TriplotipaHttpService.GetEidi();
            SeiresTriplotipou = await TriplotipaHttpService.GetSeires();
            // GetAll returns a wrapper object, and only its Entries list is kept for the combo
            // box.
            Ypalliloi = (await YpalliloiHttpService.GetAll()).Entries;
            Aitiologies = await TriplotipaHttpService.GetAitiologies();
            TropoiPliromis = await TriplotipaHttpService.GetTropoiPliromis();
            // The combo box offers only these two AforaId values. Veveotiko can still reach Model
            // through loaded data or the options default, and ProsthikiTitle and AddXreoseis
            // handle it.
            AforaTriplotipou = new List<AforaTriplotipouDto>() { new AforaTriplotipouDto() { Id = (int)TriplotipoAfora.XrimatikosKatalogos, Perigrafi = "Χρηματικούς Καταλόγους" }, new AforaTriplotipouDto() { Id = (int)TriplotipoAfora.Apeftheias, Perigrafi = "Απευθείας Είσπραξη" } };

            // Built after loading so that the third item reads "view" when the receipt already has
            // a GrammatioId and "create" when it does not.
            LoadEnergeiesMenu();
            IsLoading = false;
            StateHasChanged();
        }
        /// <summary>
        /// Produces at most one badge for EgEntityStatePreview, chosen from EinaiEgkyro and
        /// Akyrotiko. It returns an empty list while loading or when Model is null.
        /// </summary>
        private List<EntityStatePreviewItem> GetEntityStates()
        {
            var items = new List<EntityStatePreviewItem>();

            if (IsLoading || Model == null)
                return items;

            // The branches are checked in order: EinaiEgkyro with Akyrotiko false gives the
            // primary badge, and Akyrotiko true gives the danger badge whatever EinaiEgkyro says.
            // For example, EinaiEgkyro = true with Akyrotiko = true reaches the second branch.
            if (Model.EinaiEgkyro && !Model.Akyrotiko)
            {
                items.Add(new EntityStatePreviewItem()
                {
                    Color = ThemeColor.primary,
                    Icon = StatusIcons.Ongoing,
                    Perigrafi = "Έγκυρο"
                });
            }
            else if (Model.Akyrotiko)
            {
                items.Add(new EntityStatePreviewItem()
                {
                    Color = ThemeColor.danger,
                    Icon = StatusIcons.Completed,
                    Perigrafi = "Ακυρωτικό"
                });
            }
            else if (!Model.EinaiEgkyro)
            {
                // Control gets here only when both flags are false, because the earlier branches
                // cover every case where Akyrotiko is true or EinaiEgkyro is true.
                items.Add(new EntityStatePreviewItem()
                {
                    Color = ThemeColor.warning,
                    Icon = StatusIcons.Completed,
                    Perigrafi = "Άκυρωμένο"
                });
            }

            return items;
        }

        /// <summary>
        /// Fetches the options, then builds either a new default receipt or the stored one, and
        /// finally rebuilds EditContext over the resulting Model. It is called again after the
        /// voucher window closes, so TriplotipoId decides which branch runs.
        /// </summary>
        async Task LoadModel()
        {
            OptionsDto = await OptionsHttpService.GetTriplotipaOptions();
            // For a new receipt, each option is applied only when it is non-null. For example, a
            // null SeiraId leaves Model.SeiraId at the DTO's own initial value.
            if (TriplotipoId == 0)
            {
                Model = new TriplotipoDto();
                Model.HmerominiaEkdosis = DateTime.Today;
                Model.EinaiEgkyro = true;
                if (OptionsDto.EkdotisId != null)
                    Model.YpallilosId = OptionsDto.EkdotisId.Value;
                if (OptionsDto.SeiraId != null)
                    Model.SeiraId = OptionsDto.SeiraId.Value;
                if (OptionsDto.AforaId != null)
                    Model.AforaId = OptionsDto.AforaId.Value;
            }
            else
            {
                // For any id other than 0, the receipt comes from the server and replaces Model
                // completely, so edits that were not saved are dropped.
                var response = await TriplotipaHttpService.GetById(TriplotipoId.Value);
                Model = response;

                // Catalog ids are fetched only for XrimatikosKatalogos receipts. For other AforaId
                // values InsertedXkIds keeps its earlier content.
                if (Model.AforaId == (int)TriplotipoAfora.XrimatikosKatalogos)
                {
                    InsertedXkIds = await TriplotipaHttpService.GetXkIdsPouVevaioneiAsync(Model.Id);
                }
                OfeilethsModel = new OfeilethsBasicViewModel(response);

            }

            // An EditContext tracks a single object, so it must be rebuilt whenever this method
            // swaps Model. Otherwise validation would keep looking at the previous instance.
            if (Model != null)
                EditContext = new EditContext(Model);
        }
        /// <summary>
        /// Rebuilds the list from scratch, so calling it again after a reload does not duplicate
        /// items. Both labels of the third item carry the same CreateGrammatio id, and the voucher
        /// window itself decides whether to show or create.
        /// </summary>
        void LoadEnergeiesMenu()
        {
            EnergeiesMenu = new List<MenuItem>() {
                new MenuItem("Ακύρωση απλή", (int)EnergiesTriplotipou.Akirosi),
                new MenuItem("Ακύρωση με εκδοση ακυρωτικού", (int)EnergiesTriplotipou.AkirosiMeAkirotiko),
            } ;

            if (Model.GrammatioId.HasValue)
                EnergeiesMenu.Add(new MenuItem("Προβολή γραμματίου",(int)EnergiesTriplotipou.CreateGrammatio));
            else
                EnergeiesMenu.Add(new MenuItem("Δημιουργία γραμματίου",(int)EnergiesTriplotipou.CreateGrammatio));
        }

        /// <summary>
        /// Serves as the window's Close action and as the CloseModal callback of the create-mode
        /// GrammateioDetail. Reloading picks up any GrammatioId the voucher set, and that in turn
        /// flips the menu label and the add and edit permissions.
        /// </summary>
        async Task OnCloseGrammatioModalAsync()
        {
            IsCreateGrammatioModalOpen = false;
            await LoadModel();
            LoadEnergeiesMenu();
            StateHasChanged();
        }

        /// <summary>
        /// Maps the SectionId of the clicked item back to EnergiesTriplotipou. Unknown ids match no
        /// case but still reach the Rebind below.
        /// </summary>
        async Task OnEnergeiesMenuItemClicked(MenuItem item)
        {
            switch ((EnergiesTriplotipou)item.SectionId)
            {
                case EnergiesTriplotipou.Akirosi:
                    // Both cancel actions replace Model with the server's answer, so the state
                    // badges and totals redraw from the returned receipt. Without an answer the
                    // receipt stays as it was.
                    Model = await TriplotipaHttpService.Akirosi(Model.Id) ?? Model;
                    break;
                case EnergiesTriplotipou.AkirosiMeAkirotiko:
                    Model = await TriplotipaHttpService.CreateAkirotiko(Model.Id) ?? Model;
                    break;
                // Only opens the window. The window content then picks view or create mode from
                // Model.GrammatioId.
                case EnergiesTriplotipou.CreateGrammatio:
                    IsCreateGrammatioModalOpen = true;
                    break;
            }
            // Runs for every menu choice, so the grid has to have rendered first. EggrafesGrid is
            // assigned only by the reference capture at the end of the grid's render block.
            EggrafesGrid.Rebind();
            StateHasChanged();
        }

        public TelerikGrid<TriplotipoEggrafiDto> EggrafesGrid;

        public bool IsAddVevaiotikoModelOpen { get; private set; } = false;
        public bool IsAddXrimatikoiKatalogoiModelOpen { get; private set; } = false;

        /// <summary>
        /// On success, appends lines only for catalog ids that are not yet in InsertedXkIds. Any
        /// other status shows the returned message as a warning. The window closes in both cases.
        /// </summary>
        async Task OnAddXrimatikoiKatalogoi(XrimatikosKatalogosSelectionResponseDto resp)
        {
            if (resp.StatusCode == FenraRo.Core.Models.Common.MethodStatusCode.Success)
            {
                List<long> selectedKatalogoi = resp.SelectedXkids;
                InsertedXkIds ??= new List<long>();
                // Except drops ids that were already inserted and also repeats within the
                // selection. For example, a selection of [5, 7, 7, 9] against inserted [7] gives
                // [5, 9], and InsertedXkIds becomes [7, 5, 9].
                selectedKatalogoi = selectedKatalogoi.Except(InsertedXkIds).ToList();
                InsertedXkIds.AddRange(selectedKatalogoi);
                // The server builds lines only from the new ids, so catalogs picked again do not
                // produce duplicate lines.
                var ret = await TriplotipaHttpService.CreateTriplotipoEggrafesFromXkIds(selectedKatalogoi);
                Model.Eggrafes ??= new List<TriplotipoEggrafiDto>();
                Model.Eggrafes.AddRange(ret);
                ToasterSrv.Info("Οι κατάλογοι προστέθηκαν");
            }
            else
                ToasterSrv.Warning(resp.Message);
            IsAddXrimatikoiKatalogoiModelOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Wraps Model in a fresh request. With catalog ids present, it prefills the catalog
        /// options and opens the parameter window, leaving the actual save to
        /// SetParametersVevaiosis. With no catalog ids, it saves at once.
        /// </summary>
        async Task OnSubmit()
        {
            IsLoading = true;
            ValidationErrors = null;
            var msgs = new List<string>();

            EditContext.Validate();


            // Because a new object is created on every submit, the switch and date values from an
            // earlier parameter window are reset to the defaults set below.
            CreateOrUpdateRequest = new CreateOrUpdateTriplotipoFromUiRequest();
            CreateOrUpdateRequest.TriplotipoDto = Model;
            if (InsertedXkIds != null && InsertedXkIds.Any())
            {
                // Loading is cleared at this point because the save waits for user input in the
                // parameter window. The form would otherwise stay hidden.
                IsLoading = false;
                CreateOrUpdateRequest.XrimatikoiKatalogoiIDs = InsertedXkIds;
                CreateOrUpdateRequest.UpdateLixiAllEggrafonKatalogon = false;
                CreateOrUpdateRequest.UpdateArithimisiEggrafonKatalogou = true;
                // The default expiry is the last day of the month after the issue month: add two
                // months, take day 1 of that month, then step back one day. For example, a receipt
                // issued on day 31 of month M gives day 1 of month M+2, minus one day, which is
                // the last day of month M+1.
                var ddate = Model.HmerominiaEkdosis.AddMonths(2);
                CreateOrUpdateRequest.NewHmeromhniaLixis = new DateTime(ddate.Year, ddate.Month, 1).AddDays(-1);
                IsSetVevaiosiParametersModalOpen = true;
            }
            else
            {
                // Without catalog ids, OikothenIds is attached only when at least one id exists.
                if (InsertedOikothenIds != null && InsertedOikothenIds.Any())
                {
                    CreateOrUpdateRequest.OikothenIds = InsertedOikothenIds;
                }
                await SaveAsync();
                IsLoading = false;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Save button of the parameter window. It closes the window first, then sends the
        /// CreateOrUpdateRequest that OnSubmit built and the switches edited.
        /// </summary>
        async Task SetParametersVevaiosis()
        {
            IsLoading = true;
            IsSetVevaiosiParametersModalOpen = false;
            await SaveAsync();
            IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Sends CreateOrUpdateRequest and reports the outcome as a toast. A null response leaves
        /// Model untouched and shows an error toast.
        /// </summary>
        async Task SaveAsync()
        {
            var response = await TriplotipaHttpService.SaveAsync(CreateOrUpdateRequest);
            if (response != null)
            {
                // Model is replaced whenever a response arrives, including when its status is
                // Error or Warning. The form then shows what the server returned.
                Model = response.Entry;
                // A new receipt is reloaded by its saved Id from now on (after the voucher window closes).
                TriplotipoId = Model.Id;
                if (response.StatusCode == MethodStatusCode.Error)
                {
                    ToasterSrv.Warning(response.Message, "Προειδοποίηση");
                }
                if (response.StatusCode == MethodStatusCode.Success)
                {
                    ToasterSrv.Success("Η αποθήκευση ολοκληρώθηκε επιτυχώς");
                }
                if (response.StatusCode == MethodStatusCode.Warning)
                {
                    ToasterSrv.Warning("Η αποθήκευση δεν ολοκληρώθηκε " + response.Message );
                }
            }
            else
            {
                ToasterSrv.Error("Η αποθήκευση δεν ολοκληρώθηκε.", "Σφάλμα");
            }
        }

        /// <summary>
        /// A debtor without an id is stored as 0, because Model.OfeilethsId receives the value
        /// through ?? 0.
        /// </summary>
        void OnOfeilethsChanged(OfeilethsBasicViewModel o)
        {
            Model.OfeilethsId = o.OfeilethsID ?? 0;
            StateHasChanged();
        }

        /// <summary>
        /// Holds the row reference captured by EditHandler. UpdateHandler uses it to find which
        /// position in Model.Eggrafes the edited row replaces.
        /// </summary>
        TriplotipoEggrafiDto EditedEggrafi;
        /// <summary>
        /// Records the row the user opened for editing before the popup shows, so UpdateHandler can
        /// locate it later.
        /// </summary>
        void EditHandler(GridCommandEventArgs args) => EditedEggrafi = (TriplotipoEggrafiDto)args.Item;

        void UpdateHandler(GridCommandEventArgs args)
        {
            TriplotipoEggrafiDto item = (TriplotipoEggrafiDto)args.Item;
            // The edited line replaces the line opened for editing. Assigning a new list makes the
            // grid see a changed Data reference.
            var i = Model.Eggrafes.ToList().IndexOf(EditedEggrafi);
            // When the captured row is no longer in Model.Eggrafes, IndexOf returns -1 and the
            // edit is not applied.
            if (i != -1)
            {
                var lst = Model.Eggrafes.ToList();
                lst[i] = item;
                Model.Eggrafes = lst;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Removes the row in place. Because the handler is wired as an EventCallback, Blazor
        /// re-renders the component after it runs.
        /// </summary>
        void DeleteEggrafiHandler(GridCommandEventArgs args)
        {
            TriplotipoEggrafiDto item = (TriplotipoEggrafiDto)args.Item;
            Model.Eggrafes.Remove(item);
        }
        /// <summary>
        /// The popup's new row gets the current receipt's Id, or 0 for an unsaved receipt, and is
        /// appended to Model.Eggrafes. The list is created first if it is null.
        /// </summary>
        void AddEggrafiHandler(GridCommandEventArgs args)
        {
            var item = (TriplotipoEggrafiDto)args?.Item;
            item.TriplotipoID = Model?.Id ?? 0;
            Model.Eggrafes ??= new List<TriplotipoEggrafiDto>();
            Model.Eggrafes.Add(item);
        }
        /// <summary>
        /// Decides how lines are added from AforaId: the catalog selection window, the Veveotiko
        /// flag, or an inline new row for Apeftheias. An AforaId of 0 or any other value does
        /// nothing.
        /// </summary>
        async Task AddXreoseis()
        {
            if (Model is null || Model.AforaId == 0)
                return;
            switch (Model.AforaId)
            {
                case (int)TriplotipoAfora.XrimatikosKatalogos:
                    IsAddXrimatikoiKatalogoiModelOpen = true;
                    break;
                case (int)TriplotipoAfora.Veveotiko:
                    IsAddVevaiotikoModelOpen = true;
                    StateHasChanged();
                    break;
                case (int)TriplotipoAfora.Apeftheias:
                    await AddEggrafiApefthiasEispraxis();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the grid popup for a new row by setting InsertedItem in the grid state. Clearing
        /// EditItem and OriginalEditItem closes any edit already in progress. A null or
        /// non-positive options Fpa gives a rate of 0; for example, Fpa = 24 seeds PosostoFpa = 24.
        /// </summary>
        async Task AddEggrafiApefthiasEispraxis()
        {
            GridState<TriplotipoEggrafiDto> state = EggrafesGrid.GetState();
            state.InsertedItem = new()
            {
                PosostoFpa = OptionsDto.Fpa.GetValueOrDefault() <= 0 ? 0 : OptionsDto.Fpa.Value,
                EidosXreosisId = 2
            };
            state.OriginalEditItem = null;
            state.EditItem = null;
            await EggrafesGrid.SetStateAsync(state);
        }

        /// <summary>
        /// Called from the KA editor template on each render of the editor. The flag makes it write
        /// the options VAT rate only once, then clears itself, so later renders keep the user's
        /// value.
        /// </summary>
        private void UpdateInitialValuesOnAddEntry(TriplotipoEggrafiDto item)
        {
            if (!isInitializingValuesOnAddEntry)
                return;
            isInitializingValuesOnAddEntry = false;

            item.PosostoFpa = OptionsDto?.Fpa ?? 0;

            StateHasChanged();
        }

        /// <summary>
        /// Read and cleared by UpdateInitialValuesOnAddEntry. While false, that method returns
        /// without touching the row.
        /// </summary>
        bool isInitializingValuesOnAddEntry;

        /// <summary>
        /// Stores the chosen KA id on the row. When the row has no description yet, it also copies
        /// the description and the code from KaCollection, so text the user typed is never
        /// overwritten.
        /// </summary>
        private void OnKaIdChanged(long kaId, TriplotipoEggrafiDto item)
        {
            item.KaEsodonId = kaId;
            if (kaId > 0 && string.IsNullOrEmpty(item.Perigrafi))
            {
                // Single throws unless KaCollection holds exactly one entry with this KaId, so the
                // selector must already have reported its collection through KaCollected.
                item.Perigrafi = KaCollection.Single(x => x.KaId == kaId).Perigrafi;
                item.KA = KaCollection.Single(x => x.KaId == kaId).Ka;
            }
            StateHasChanged();
        }
        //Χρησιμοποιείται για να υπολογίσει το ποσό,το φπα και το σύνολο
        //Ανάλογα με το που θα πειράξει ο χρήστης, από ότι τελείωσε το κείμενο και βγήκε από το control
        void OnPosaChanged(decimal newValue, TriplotipoEggrafiDto item, string type)
        {
            // Recalculation applies only to Apeftheias receipts. For any other AforaId, and for a
            // null row, the new value is not stored at all.
            if (item is null || Model.AforaId != (int)TriplotipoAfora.Apeftheias)
                return;

            switch (type)
            {
                // The rate drives the amounts. For example, Poso 100 with a new rate of 24 gives
                // PosoFpa 24 and SinolikoPoso 124.
                case "PosostoFpa":
                    item.PosostoFpa = newValue;
                    item.PosoFpa = ((item.Poso * item.PosostoFpa) / 100);
                    item.SinolikoPoso = item.Poso + item.PosoFpa;
                    break;
                // A new base amount keeps the rate. For example, Poso 200 at 24 percent gives
                // PosoFpa 48 and SinolikoPoso 248.
                case "Poso":
                    item.Poso = newValue;
                    item.PosoFpa = ((item.Poso * item.PosostoFpa) / 100);
                    item.SinolikoPoso = item.Poso + item.PosoFpa;
                    break;
                // A typed VAT amount recomputes the rate from it. For example, PosoFpa 12 with
                // Poso 100 gives a rate of 12 and a total of 112. A Poso of 0 or less forces the
                // rate to 0 instead of dividing by zero.
                case "PosoFpa":
                    item.PosoFpa = newValue;
                    item.PosostoFpa = item.Poso > 0 ? item.PosoFpa / item.Poso * 100 : 0;
                    item.SinolikoPoso = item.Poso + item.PosoFpa;
                    break;
                // The total is split back out at the current rate. For example, a total of 124 at
                // 24 percent gives Poso 124 / 1.24 = 100 and PosoFpa 24.
                case "SinolikoPoso":
                    item.SinolikoPoso = newValue;
                    item.Poso = newValue / (1 + item.PosostoFpa / 100);
                    item.PosoFpa = item.SinolikoPoso - item.Poso;
                    break;
                default: break;
            }
            StateHasChanged();
        }

        /// <summary>
        /// Empties the line list in place and asks the grid to rebind, because the grid's Data
        /// reference stays the same after Clear.
        /// </summary>
        async Task OnDeleteAllEggrafes()
        {
            if (Model.Eggrafes != null)
                Model.Eggrafes.Clear();

            if (EggrafesGrid != null)
                EggrafesGrid?.Rebind();
            // Resetting the id list lets OnSubmit save directly and lets OnAddXrimatikoiKatalogoi
            // accept the same catalogs again.
            InsertedXkIds = new List<long>();
        }

        /// <summary>
        /// Builds the page in order: header, loader, action bar, then the form and grid when data
        /// is ready, and finally the print preview and the windows. The windows come last so they
        /// overlay the page.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string title = "Τριπλότυπο Είσπραξης";
            if (!InModal)
            {
                builder.OpenComponent<PageHeader>(0);
                builder.AddAttribute(1, "Header", title);
                builder.CloseComponent();
            }
            // The loader is always in the tree. Only its IsLoading attribute changes between
            // renders.
            builder.OpenComponent<EgLoader>(2);
            builder.AddAttribute(3, "IsLoading", IsLoading);
            builder.CloseComponent();

            // The action bar renders even while loading. Its menu may be null on the first pass,
            // and its left fragment calls GetEntityStates, which returns no badges until loading
            // ends.
            builder.OpenComponent<EgDetailActionBar>(5);
            builder.AddAttribute(6, "EnergeiesMenu", EnergeiesMenu);
            builder.AddAttribute(7, "OnEnergeiesMenuItemClicked", new Func<MenuItem, Task>(OnEnergeiesMenuItemClicked));
            builder.AddAttribute(8, "LeftAdditionalFragments", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<EgEntityStatePreview>(9);
                b2.AddAttribute(10, "Items", GetEntityStates());
                b2.CloseComponent();
            }));
            builder.AddAttribute(11, "RightAdditionalFragments", (RenderFragment)(b2 =>
            {
                b2.OpenElement(12, "button");
                b2.AddAttribute(13, "title", "Εκτύπωση");
                b2.AddAttribute(14, "class", "btn btn-outline-primary btn-sm waves-effect");
                // Only sets the flag. The EventCallback re-render then adds PrintPreview further
                // down this method.
                b2.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsPrintingModalOpen = true; }));
                b2.AddMarkupContent(16, "<i class=\"fa-solid fa-print fa-fw\"></i>");
                b2.CloseElement();
                b2.OpenElement(18, "button");
                b2.AddAttribute(19, "title", "Αποθήκευση");
                b2.AddAttribute(20, "class", "btn btn-outline-primary btn-sm waves-effect");
                // The save button calls OnSubmit, which chooses between saving at once and opening
                // the parameter window.
                b2.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
                b2.AddMarkupContent(22, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση");
                b2.CloseElement();
            }));
            builder.CloseComponent();

            // The form and the grid need Model and EditContext, so they are skipped during loading
            // or when no receipt came back.
            if (!IsLoading && Model != null && EditContext != null)
            {
                builder.OpenComponent<EditForm>(23);
                builder.AddAttribute(24, "EditContext", EditContext);
                builder.AddAttribute(25, "ChildContent", (RenderFragment<EditContext>)(context => b2 =>
                {
                    b2.OpenElement(26, "div");
                    b2.AddAttribute(27, "class", "row g-1");
                    b2.OpenElement(28, "div");
                    b2.AddAttribute(29, "class", "col-12 col-md-8");
                    b2.OpenElement(30, "div");
                    b2.AddAttribute(31, "class", "card mb-1");
                    b2.AddMarkupContent(32, "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Στοιχεία Τριπλοτύπου</h4></div>");
                    b2.OpenElement(33, "div");
                    b2.AddAttribute(34, "class", "card-body");
                    b2.OpenElement(35, "div");
                    b2.AddAttribute(36, "class", "row");

                    b2.OpenElement(37, "div");
                    b2.AddAttribute(38, "class", "form-group col-12 col-md-3");
                    b2.AddMarkupContent(39, "<label>Σειρά</label>");
                    // Nullable int value, so the user can clear the series. Each change writes
                    // straight into Model.SeiraId.
                    b2.OpenComponent<TelerikComboBox<SeiraTriplotipouDto, int?>>(40);
                    b2.AddAttribute(41, "Id", "SeiraId");
                    b2.AddAttribute(42, "Enabled", true);
                    b2.AddAttribute(43, "Class", "w-100");
                    b2.AddAttribute(44, "Data", SeiresTriplotipou);
                    b2.AddAttribute(45, "TextField", "Seira");
                    b2.AddAttribute(46, "ValueField", "Id");
                    b2.AddAttribute(47, "Filterable", true);
                    b2.AddAttribute(48, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                    b2.AddAttribute(49, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                    b2.AddAttribute(50, "PageSize", 20);
                    b2.AddAttribute(51, "ItemHeight", 30m);
                    b2.AddAttribute(52, "Value", Model.SeiraId);
                    b2.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { Model.SeiraId = value; }));
                    b2.AddAttribute(54, "ValueExpression", (Expression<Func<int?>>)(() => Model.SeiraId));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(56, "div");
                    b2.AddAttribute(57, "class", "form-group col-12 col-md-2");
                    b2.AddMarkupContent(58, "<label>Α/Α</label>");
                    // Min 0 and 0 decimals limit the number to non-negative whole values.
                    b2.OpenComponent<TelerikNumericTextBox<int>>(59);
                    b2.AddAttribute(60, "Min", 0);
                    b2.AddAttribute(61, "Arrows", false);
                    b2.AddAttribute(62, "Decimals", 0);
                    b2.AddAttribute(63, "Value", Model.ArithmosTriplotipou);
                    b2.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.ArithmosTriplotipou = value; }));
                    b2.AddAttribute(65, "ValueExpression", (Expression<Func<int>>)(() => Model.ArithmosTriplotipou));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(67, "div");
                    b2.AddAttribute(68, "class", "form-group col-12 col-md-3");
                    b2.AddMarkupContent(69, "<label>Ημ/νία Έκδοσης</label>");
                    b2.OpenComponent<TelerikDatePicker<DateTime>>(70);
                    b2.AddAttribute(71, "Format", "dd/MM/yyyy");
                    b2.AddAttribute(72, "Class", "w-100");
                    b2.AddAttribute(73, "Value", Model.HmerominiaEkdosis);
                    b2.AddAttribute(74, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => { Model.HmerominiaEkdosis = value; }));
                    b2.AddAttribute(75, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.HmerominiaEkdosis));
                    b2.CloseComponent();
                    // Shows whatever messages EditContext currently holds for HmerominiaEkdosis.
                    b2.OpenComponent<ValidationMessage<DateTime>>(77);
                    b2.AddAttribute(78, "For", (Expression<Func<DateTime>>)(() => Model.HmerominiaEkdosis));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(80, "div");
                    b2.AddAttribute(81, "class", "form-group col-12 col-md-4");
                    b2.AddMarkupContent(82, "<label>Αφορά</label>");
                    // Changing this combo updates only Model.AforaId. Existing lines stay, but
                    // ProsthikiTitle, the add behaviour, the edit permissions and OnPosaChanged
                    // all follow the new value on the next render.
                    b2.OpenComponent<TelerikComboBox<AforaTriplotipouDto, int>>(83);
                    b2.AddAttribute(84, "Id", "SeiraId");
                    b2.AddAttribute(85, "Enabled", true);
                    b2.AddAttribute(86, "Class", "w-100");
                    b2.AddAttribute(87, "Data", AforaTriplotipou);
                    b2.AddAttribute(88, "TextField", "Perigrafi");
                    b2.AddAttribute(89, "ValueField", "Id");
                    b2.AddAttribute(90, "Filterable", true);
                    b2.AddAttribute(91, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                    b2.AddAttribute(92, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                    b2.AddAttribute(93, "PageSize", 20);
                    b2.AddAttribute(94, "ItemHeight", 30m);
                    b2.AddAttribute(95, "Value", Model.AforaId);
                    b2.AddAttribute(96, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.AforaId = value; }));
                    b2.AddAttribute(97, "ValueExpression", (Expression<Func<int>>)(() => Model.AforaId));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(99, "div");
                    b2.AddAttribute(100, "class", "form-group col-12 col-md-9");
                    b2.AddMarkupContent(101, "<label>Αιτιολογία</label>");
                    b2.OpenComponent<TelerikComboBox<AitiologiaTriplotipouDto, int?>>(102);
                    b2.AddAttribute(103, "Id", "SeiraId");
                    b2.AddAttribute(104, "Enabled", true);
                    b2.AddAttribute(105, "Class", "w-100");
                    b2.AddAttribute(106, "Data", Aitiologies);
                    b2.AddAttribute(107, "TextField", "Perigrafi");
                    b2.AddAttribute(108, "ValueField", "Id");
                    b2.AddAttribute(109, "Filterable", true);
                    b2.AddAttribute(110, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                    b2.AddAttribute(111, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                    b2.AddAttribute(112, "PageSize", 20);
                    b2.AddAttribute(113, "ItemHeight", 30m);
                    b2.AddAttribute(114, "Value", Model.AitiologiaId);
                    b2.AddAttribute(115, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { Model.AitiologiaId = value; }));
                    b2.AddAttribute(116, "ValueExpression", (Expression<Func<int?>>)(() => Model.AitiologiaId));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(118, "div");
                    b2.AddAttribute(119, "class", "form-group col-12 col-md-3");
                    b2.AddMarkupContent(120, "<label>Εκδότης</label>");
                    // The clear button is hidden because YpallilosId is a plain int and has no
                    // empty value to clear to.
                    b2.OpenComponent<TelerikComboBox<YpalilosResponceEntry, int>>(121);
                    b2.AddAttribute(122, "Id", "SeiraId");
                    b2.AddAttribute(123, "Enabled", true);
                    b2.AddAttribute(124, "ShowClearButton", false);
                    b2.AddAttribute(125, "Class", "w-100");
                    b2.AddAttribute(126, "Data", Ypalliloi);
                    b2.AddAttribute(127, "TextField", "Onomateponimo");
                    b2.AddAttribute(128, "ValueField", "Id");
                    b2.AddAttribute(129, "Filterable", true);
                    b2.AddAttribute(130, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                    b2.AddAttribute(131, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                    b2.AddAttribute(132, "PageSize", 20);
                    b2.AddAttribute(133, "ItemHeight", 30m);
                    b2.AddAttribute(134, "Value", Model.YpallilosId);
                    b2.AddAttribute(135, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.YpallilosId = value; }));
                    b2.AddAttribute(136, "ValueExpression", (Expression<Func<int>>)(() => Model.YpallilosId));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.OpenElement(138, "div");
                    b2.AddAttribute(139, "class", "form-group col-12 col-md-12");
                    b2.AddMarkupContent(140, "<label>Περιγραφή</label>");
                    b2.OpenComponent<TelerikTextArea>(141);
                    b2.AddAttribute(142, "Name", "Perigrafi");
                    b2.AddAttribute(143, "ResizeMode", (Telerik.Blazor.TextAreaResizeMode?)Telerik.Blazor.TextAreaResizeMode.Vertical);
                    b2.AddAttribute(144, "Class", " ");
                    b2.AddAttribute(145, "Width", "100%");
                    b2.AddAttribute(146, "Enabled", true);
                    b2.AddAttribute(147, "Value", Model.Perigrafi);
                    b2.AddAttribute(148, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.Perigrafi = value; }));
                    b2.AddAttribute(149, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
                    b2.CloseComponent();
                    b2.CloseElement();

                    b2.CloseElement();
                    b2.CloseElement();
                    b2.CloseElement();
                    b2.AddMarkupContent(150, "<div class=\"col-12 col-md-6\"></div>");
                    b2.CloseElement();

                    b2.OpenElement(152, "div");
                    b2.AddAttribute(153, "class", "col-12 col-md-4");
                    b2.OpenElement(154, "div");
                    b2.AddAttribute(155, "class", "card mb-1");
                    b2.AddMarkupContent(156, "<div class=\"card-header d-flex align-items-center justify-content-between\"><h4 class=\"mb-0\">Οφειλέτης</h4></div>");
                    b2.OpenElement(157, "div");
                    b2.AddAttribute(158, "class", "card-body");
                    // Both callbacks write Model.OfeilethsId, storing a null id as 0. One fires on
                    // id changes and the other on whole-model changes.
                    b2.OpenComponent<OfeilethsBasicWrite>(159);
                    b2.AddAttribute(160, "OfeilethsId", Model.OfeilethsId);
                    b2.AddAttribute(161, "OfeilethsIdChanged", EventCallback.Factory.Create<long?>(this, oId =>
                    {
                        Model.OfeilethsId = oId ?? 0;
                        StateHasChanged();
                    }));
                    b2.AddAttribute(162, "Model", OfeilethsModel);
                    b2.AddAttribute(163, "ModelChanged", EventCallback.Factory.Create<OfeilethsBasicViewModel>(this, o => { OnOfeilethsChanged(o); }));
                    b2.CloseComponent();
                    b2.CloseElement();
                    b2.CloseElement();
                    b2.CloseElement();
                    b2.CloseElement();

                    // Shown only when ValidationErrors has visible text. It is inserted as raw
                    // markup.
                    if (!string.IsNullOrWhiteSpace(ValidationErrors))
                    {
                        b2.OpenElement(164, "div");
                        b2.AddAttribute(165, "class", "form-msgs mt-2 px-2");
                        b2.AddContent(166, (MarkupString)ValidationErrors);
                        b2.CloseElement();
                    }
                }));
                builder.CloseComponent();

                builder.OpenElement(168, "div");
                builder.AddAttribute(169, "class", "row g-1");
                builder.OpenElement(170, "div");
                builder.AddAttribute(171, "class", "col-12");
                builder.OpenElement(172, "div");
                builder.AddAttribute(173, "class", "card mb-1");
                builder.OpenElement(174, "div");
                builder.AddAttribute(175, "class", "card-header d-flex align-items-center justify-content-between px-3");
                builder.AddMarkupContent(176, "<h4 class=\"mb-0\">Εγγραφές</h4>");
                // GetFormState returns only Add or Edit, so this header block renders whenever
                // Model is non-null.
                if (Model != null && GetFormState() != TriplotipaFormStateEnum.ReadOnly)
                {
                    builder.OpenElement(177, "div");
                    builder.AddAttribute(178, "class", "d-flex gap-1 align-items-center w-100 justify-content-end");
                    // The delete-all button appears only for XrimatikosKatalogos receipts, whose
                    // lines come from catalog ids.
                    if (Model?.AforaId == (int)TriplotipoAfora.XrimatikosKatalogos)
                    {
                        builder.OpenElement(179, "button");
                        builder.AddAttribute(180, "title", "Διαγραφή όλων");
                        builder.AddAttribute(181, "class", "btn btn-danger btn-sm m-0 ml-1");
                        builder.AddAttribute(182, "type", "button");
                        builder.AddAttribute(183, "disabled", !(Model.AforaId == (int)TriplotipoAfora.XrimatikosKatalogos));
                        builder.AddAttribute(184, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDeleteAllEggrafes));
                        builder.AddMarkupContent(185, "<i class=\"fa-solid fa-trash-can fa-fw\"></i> Διαγραφή όλων");
                        builder.CloseElement();
                    }
                    builder.OpenElement(186, "span");
                    builder.AddAttribute(187, "style", "position: relative");
                    builder.OpenElement(188, "button");
                    builder.AddAttribute(189, "title", ProsthikiTitle);
                    builder.AddAttribute(190, "class", "btn btn-primary btn-sm m-0 ml-1");
                    builder.AddAttribute(191, "type", "button");
                    // The add button is disabled once the receipt has a GrammatioId.
                    // ProsthikiTitle supplies both its tooltip and its caption.
                    builder.AddAttribute(192, "disabled", !IsAddEggrafesEnabled);
                    builder.AddAttribute(193, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddXreoseis));
                    builder.AddMarkupContent(194, "<i class=\"fa-solid fa-circle-plus fa-fw me-1\"></i> ");
                    builder.AddContent(195, ProsthikiTitle);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.OpenElement(197, "div");
                builder.AddAttribute(198, "class", "card-body");
                // The grid edits in a popup. Create, update and delete all change Model.Eggrafes
                // locally, and nothing reaches the server until the next save.
                builder.OpenComponent<TelerikGrid<TriplotipoEggrafiDto>>(199);
                builder.AddAttribute(200, "Resizable", true);
                builder.AddAttribute(201, "EditMode", Telerik.Blazor.GridEditMode.Popup);
                builder.AddAttribute(202, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, UpdateHandler));
                builder.AddAttribute(203, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, DeleteEggrafiHandler));
                builder.AddAttribute(204, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, AddEggrafiHandler));
                // Each render passes the current Model.Eggrafes. UpdateHandler assigns a new list,
                // and other in-place changes rely on re-render or Rebind.
                builder.AddAttribute(205, "Data", Model.Eggrafes);
                builder.AddAttribute(206, "GridSettings", (RenderFragment)(b2 =>
                {
                    b2.OpenComponent<GridPopupEditSettings>(207);
                    b2.AddAttribute(208, "Title", "Προσθήκη/Αλλαγή Χρέωσης");
                    b2.AddAttribute(209, "MinWidth", "30vw");
                    b2.AddAttribute(210, "MaxHeight", "95vh");
                    b2.AddAttribute(211, "MaxWidth", "95vw");
                    b2.CloseComponent();
                    b2.OpenComponent<GridPopupEditFormSettings>(213);
                    b2.AddAttribute(214, "ColumnSpacing", "20px");
                    b2.AddAttribute(215, "Orientation", Telerik.Blazor.FormOrientation.Horizontal);
                    b2.AddAttribute(216, "Columns", 1);
                    // The popup has custom buttons, and the Save caption switches on context.IsNew
                    // between add and update text.
                    b2.AddAttribute(217, "ButtonsTemplate", (RenderFragment<GridPopupEditFormTemplateContext>)(context => b3 =>
                    {
                        b3.OpenComponent<GridCommandButton>(218);
                        b3.AddAttribute(219, "Command", "Cancel");
                        b3.AddAttribute(220, "ChildContent", (RenderFragment)(b4 =>
                        {
                            b4.AddMarkupContent(221, "<span>Ακύρωση</span>");
                        }));
                        b3.CloseComponent();
                        b3.OpenComponent<GridCommandButton>(223);
                        b3.AddAttribute(224, "Command", "Save");
                        b3.AddAttribute(225, "Class", "btn btn-primary");
                        b3.AddAttribute(226, "ChildContent", (RenderFragment)(b4 =>
                        {
                            if (context.IsNew)
                                b4.AddMarkupContent(227, "<span>Προσθήκη</span>");
                            else
                                b4.AddMarkupContent(228, "<span>Ενημέρωση</span>");
                        }));
                        b3.CloseComponent();
                    }));
                    b2.CloseComponent();
                }));
                // OnEdit has to fire before OnUpdate so that EditedEggrafi holds the row being
                // replaced.
                builder.AddAttribute(222, "OnEdit", EventCallback.Factory.Create<GridCommandEventArgs>(this, EditHandler));
                builder.AddAttribute(229, "GridColumns", (RenderFragment)RenderGridColumns);
                builder.AddAttribute(368, "NoDataTemplate", (RenderFragment)(b2 =>
                {
                    b2.AddMarkupContent(369, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
                }));
                // This capture is the only place EggrafesGrid is set, so it stays null until this
                // block has rendered once.
                builder.AddComponentReferenceCapture(370, value => { EggrafesGrid = (TelerikGrid<TriplotipoEggrafiDto>)value; });
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // PrintPreview receives the receipt Id together with TriplotipaHttpService. Closing it
            // clears the flag and re-renders.
            if (IsPrintingModalOpen)
            {
                builder.OpenComponent<PrintPreview>(371);
                builder.AddAttribute(372, "HasFilters", false);
                builder.AddAttribute(373, "EntityId", Model.Id);
                builder.AddAttribute(374, "PrintHttpService", TriplotipaHttpService);
                builder.AddAttribute(375, "TyposEggrafouId", TiposEggrafou.Esoda_Triplotipo);
                builder.AddAttribute(376, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
                {
                    IsPrintingModalOpen = false;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }

            // This window is always in the tree, and only Visible follows
            // IsCreateGrammatioModalOpen. Its title reads Model.GrammatioId on every render.
            builder.OpenComponent<TelerikWindow>(377);
            builder.AddAttribute(378, "Modal", true);
            builder.AddAttribute(379, "Visible", IsCreateGrammatioModalOpen);
            builder.AddAttribute(380, "Width", "95%");
            builder.AddAttribute(381, "Height", "95%");
            builder.AddAttribute(382, "Draggable", false);
            builder.AddAttribute(383, "WindowTitle", (RenderFragment)(b2 =>
            {
                b2.OpenElement(384, "strong");
                b2.AddContent(385, Model.GrammatioId.HasValue ? "Προβολή Γραμματίου" : "Δημιουργία Γραμματίου");
                b2.CloseElement();
            }));
            builder.AddAttribute(386, "WindowContent", (RenderFragment)(b2 =>
            {
                b2.OpenElement(387, "div");
                b2.AddAttribute(388, "style", "min-height: 200px;");
                // With a GrammatioId, the existing voucher opens for viewing. Without one,
                // GrammateioDetail receives the whole Model to build a new voucher from.
                if (Model.GrammatioId.HasValue)
                {
                    b2.OpenComponent<GrammateioDetail>(389);
                    b2.AddAttribute(390, "GrammatioId", Model.GrammatioId);
                    b2.AddAttribute(391, "InModal", true);
                    // In view mode, closing only hides the window. Nothing is reloaded, because
                    // the link to the voucher has not changed.
                    b2.AddAttribute(392, "CloseModal", EventCallback.Factory.Create<bool>(this, () =>
                    {
                        IsCreateGrammatioModalOpen = false;
                        StateHasChanged();
                    }));
                    b2.CloseComponent();
                }
                else
                {
                    b2.OpenComponent<GrammateioDetail>(393);
                    b2.AddAttribute(394, "CreateFromTriplotipo", Model);
                    b2.AddAttribute(395, "InModal", true);
                    // In create mode, closing goes through OnCloseGrammatioModalAsync, which
                    // reloads the receipt and rebuilds the menu.
                    b2.AddAttribute(396, "CloseModal", EventCallback.Factory.Create<bool>(this, OnCloseGrammatioModalAsync));
                    b2.CloseComponent();
                }
                b2.CloseElement();
            }));
            builder.AddAttribute(397, "WindowActions", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<WindowAction>(398);
                b2.AddAttribute(399, "Name", "Close");
                b2.AddAttribute(400, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCloseGrammatioModalAsync));
                b2.CloseComponent();
            }));
            builder.CloseComponent();

            // Rendered only while the flag is set, so the selection control is created afresh each
            // time the window opens.
            if (IsAddXrimatikoiKatalogoiModelOpen)
            {
                builder.OpenComponent<TelerikWindow>(401);
                builder.AddAttribute(402, "Modal", true);
                builder.AddAttribute(403, "Visible", IsAddXrimatikoiKatalogoiModelOpen);
                builder.AddAttribute(404, "Width", "95%");
                builder.AddAttribute(405, "Height", "95%");
                builder.AddAttribute(406, "Draggable", false);
                builder.AddAttribute(407, "WindowTitle", (RenderFragment)(b2 =>
                {
                    b2.AddMarkupContent(408, "<strong>Επιλογή καταλόγων για βεβαίωση</strong>");
                }));
                builder.AddAttribute(409, "WindowContent", (RenderFragment)(b2 =>
                {
                    // ShowMhVeveiomenoi is true and ShowVeveiomenoi is false. The picked ids
                    // return through OnAddXrimatikousKatalogous to OnAddXrimatikoiKatalogoi.
                    b2.OpenComponent<XrimatikoiKatalogoiSelection>(410);
                    b2.AddAttribute(411, "ShowOfeilesFilters", false);
                    b2.AddAttribute(412, "ShowMhVeveiomenoi", true);
                    b2.AddAttribute(413, "ShowVeveiomenoi", false);
                    b2.AddAttribute(414, "OnAddXrimatikousKatalogous", EventCallback.Factory.Create<XrimatikosKatalogosSelectionResponseDto>(this, OnAddXrimatikoiKatalogoi));
                    b2.CloseComponent();
                }));
                builder.AddAttribute(415, "WindowActions", (RenderFragment)(b2 =>
                {
                    b2.OpenComponent<WindowAction>(416);
                    b2.AddAttribute(417, "Name", "Close");
                    b2.AddAttribute(418, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        IsAddXrimatikoiKatalogoiModelOpen = false;
                        StateHasChanged();
                    }));
                    b2.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Needs CreateOrUpdateRequest as well as the flag, because every control in the window
            // binds to that request.
            if (IsSetVevaiosiParametersModalOpen && CreateOrUpdateRequest != null)
            {
                builder.OpenComponent<TelerikWindow>(419);
                builder.AddAttribute(420, "Modal", true);
                builder.AddAttribute(421, "Visible", IsSetVevaiosiParametersModalOpen);
                builder.AddAttribute(422, "Height", "305px");
                builder.AddAttribute(423, "Width", "330px");
                builder.AddAttribute(424, "Resizable", false);
                builder.AddAttribute(425, "Draggable", false);
                builder.AddAttribute(426, "WindowTitle", (RenderFragment)(b2 =>
                {
                    b2.AddMarkupContent(427, "<strong>Παράμετροι Βεβαίωσης</strong>");
                }));
                builder.AddAttribute(428, "WindowContent", (RenderFragment)(b2 =>
                {
                    b2.OpenElement(429, "div");
                    b2.AddAttribute(430, "class", "row g-1");
                    b2.OpenElement(431, "div");
                    b2.AddAttribute(432, "class", "col-12 col-md-12");

                    b2.OpenElement(433, "div");
                    b2.AddAttribute(434, "class", "row");
                    b2.OpenElement(435, "div");
                    b2.AddAttribute(436, "class", "form-group col-12 col-md-12");
                    b2.AddMarkupContent(437, "<label>Ενημέρωση Α/Α εγγραφών Καταλόγου</label>");
                    b2.OpenComponent<TelerikSwitch<bool>>(438);
                    b2.AddAttribute(439, "Class", "telerik-switch");
                    b2.AddAttribute(440, "Width", "50px");
                    b2.AddAttribute(441, "OnLabel", "Ναί");
                    b2.AddAttribute(442, "OffLabel", "Όχι");
                    b2.AddAttribute(443, "TrackRounded", "lg");
                    b2.AddAttribute(444, "ThumbRounded", "lg");
                    b2.AddAttribute(445, "Size", "sm");
                    b2.AddAttribute(446, "Enabled", true);
                    // The switch starts at true, as OnSubmit set it, and writes straight into the
                    // request.
                    b2.AddAttribute(447, "Value", CreateOrUpdateRequest.UpdateArithimisiEggrafonKatalogou);
                    b2.AddAttribute(448, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { CreateOrUpdateRequest.UpdateArithimisiEggrafonKatalogou = value; }));
                    b2.AddAttribute(449, "ValueExpression", (Expression<Func<bool>>)(() => CreateOrUpdateRequest.UpdateArithimisiEggrafonKatalogou));
                    b2.CloseComponent();
                    b2.CloseElement();
                    b2.CloseElement();

                    b2.OpenElement(451, "div");
                    b2.AddAttribute(452, "class", "row");
                    b2.OpenElement(453, "div");
                    b2.AddAttribute(454, "class", "form-group col-12 col-md-12");
                    b2.AddMarkupContent(455, "<label>Ενημέρωση ημερομηνίας λήξης</label>");
                    b2.OpenElement(456, "div");
                    b2.AddAttribute(457, "class", "d-flex justify-content-start mb-sm-0 align-content-start");
                    b2.OpenComponent<TelerikSwitch<bool>>(458);
                    b2.AddAttribute(459, "Class", "telerik-switch");
                    b2.AddAttribute(460, "Width", "50px");
                    b2.AddAttribute(461, "OnLabel", "Όλες οι εγγραφές");
                    b2.AddAttribute(462, "OffLabel", "Μόνο εγγραφές χωρίς ημ. λήξης");
                    b2.AddAttribute(463, "TrackRounded", "lg");
                    b2.AddAttribute(464, "ThumbRounded", "lg");
                    b2.AddAttribute(465, "Size", "sm");
                    b2.AddAttribute(466, "Enabled", true);
                    // The switch starts at false, as OnSubmit set it.
                    b2.AddAttribute(467, "Value", CreateOrUpdateRequest.UpdateLixiAllEggrafonKatalogon);
                    b2.AddAttribute(468, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { CreateOrUpdateRequest.UpdateLixiAllEggrafonKatalogon = value; }));
                    b2.AddAttribute(469, "ValueExpression", (Expression<Func<bool>>)(() => CreateOrUpdateRequest.UpdateLixiAllEggrafonKatalogon));
                    b2.CloseComponent();
                    b2.CloseElement();
                    b2.CloseElement();
                    b2.CloseElement();

                    b2.OpenElement(471, "div");
                    b2.AddAttribute(472, "class", "row");
                    b2.OpenElement(473, "div");
                    b2.AddAttribute(474, "class", "form-group col-12 col-md-12");
                    b2.AddMarkupContent(475, "<label>Ημερομηνία Λήξης*</label>");
                    b2.OpenComponent<TelerikDatePicker<DateTime>>(476);
                    b2.AddAttribute(477, "Format", "dd/MM/yyyy");
                    b2.AddAttribute(478, "Width", "150px");
                    b2.AddAttribute(479, "Enabled", true);
                    // Prefilled with the last day of the month after the issue month, as computed
                    // in OnSubmit.
                    b2.AddAttribute(480, "Value", CreateOrUpdateRequest.NewHmeromhniaLixis);
                    b2.AddAttribute(481, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => { CreateOrUpdateRequest.NewHmeromhniaLixis = value; }));
                    b2.AddAttribute(482, "ValueExpression", (Expression<Func<DateTime>>)(() => CreateOrUpdateRequest.NewHmeromhniaLixis));
                    b2.CloseComponent();
                    b2.CloseElement();
                    b2.CloseElement();

                    b2.OpenElement(484, "div");
                    b2.AddAttribute(485, "class", "row align-bottom justify-content-end");
                    b2.OpenElement(486, "div");
                    b2.AddAttribute(487, "class", "col mt-3 col-6");
                    b2.OpenElement(488, "button");
                    b2.AddAttribute(489, "title", "Αποθήκευση");
                    b2.AddAttribute(490, "class", "btn btn-primary btn-sm waves-effect align-bottom");
                    // Saves through SetParametersVevaiosis with the values currently in the
                    // request.
                    b2.AddAttribute(491, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetParametersVevaiosis));
                    b2.AddMarkupContent(492, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση");
                    b2.CloseElement();
                    b2.CloseElement();
                    b2.CloseElement();

                    b2.CloseElement();
                    b2.CloseElement();
                }));
                builder.AddAttribute(493, "WindowActions", (RenderFragment)(b2 =>
                {
                    b2.OpenComponent<WindowAction>(494);
                    b2.AddAttribute(495, "Name", "Close");
                    // Closing only hides the window. Nothing is saved, and the next submit builds
                    // a new request with default values.
                    b2.AddAttribute(496, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        IsSetVevaiosiParametersModalOpen = false;
                        StateHasChanged();
                    }));
                    b2.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Defines the grid columns. Each amount editor routes its changes through OnPosaChanged,
        /// and each column title shows a total over Model.Eggrafes.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(230);
            builder.AddAttribute(231, "Title", "Κ.Α.");
            builder.AddAttribute(232, "Width", "150px");
            builder.AddAttribute(233, "Field", "KA");
            builder.AddAttribute(234, "Template", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                // Prefers the code from KaCollection for the row's KaEsodonId and falls back to
                // the KA stored on the row while the collection lacks it, for example before any
                // editor has rendered.
                var ka = KaCollection.FirstOrDefault(r => r.KaId == item.KaEsodonId);
                b3.AddContent(235, ka != null ? ka.Ka : item.KA);
            }));
            builder.AddAttribute(236, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                // Runs on every render of the editor, and UpdateInitialValuesOnAddEntry's flag
                // stops it from writing more than once.
                UpdateInitialValuesOnAddEntry(item);
                b3.OpenComponent<KaEsodonSelect>(237);
                b3.AddAttribute(238, "Id", item.KaEsodonId);
                b3.AddAttribute(239, "IdChanged", EventCallback.Factory.Create<long>(this, kaid => { OnKaIdChanged(kaid, item); }));
                // Replaces KaCollection with whatever the selector reports, so later OnKaIdChanged
                // lookups use that set.
                b3.AddAttribute(240, "KaCollected", EventCallback.Factory.Create<ICollection<KaStorageModel>>(this, ka => { KaCollection = ka; }));
                // The KA selector follows the same rule as the amount editors: it is editable only
                // for Apeftheias receipts that have no GrammatioId.
                b3.AddAttribute(241, "AllowEdit", IsEditEggrafesEnabled);
                b3.AddAttribute(242, "Position", "");
                b3.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(244);
            builder.AddAttribute(245, "Title", "Ειδος Χρέωσης");
            builder.AddAttribute(246, "Width", "100px");
            builder.AddAttribute(247, "Field", "EidosXreosis");
            // Read-only in the popup. The template shows EidosXreosis both as truncated text and
            // as a title tooltip.
            builder.AddAttribute(248, "Editable", false);
            builder.AddAttribute(249, "Template", (RenderFragment<object>)(item => b3 =>
            {
                b3.OpenComponent<TelerikTooltip>(250);
                // The tooltip attaches to every div with a title attribute. That is how it shows
                // the full EidosXreosis text behind the truncated cell.
                b3.AddAttribute(251, "TargetSelector", "div[title]");
                b3.CloseComponent();
                b3.OpenElement(253, "div");
                b3.AddAttribute(254, "title", (item as TriplotipoEggrafiDto).EidosXreosis);
                b3.AddAttribute(255, "class", "text-truncate");
                b3.AddContent(256, (item as TriplotipoEggrafiDto).EidosXreosis);
                b3.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(258);
            builder.AddAttribute(259, "Field", "Perigrafi");
            builder.AddAttribute(260, "Title", "Περιγραφή");
            builder.AddAttribute(261, "Width", "200px");
            builder.AddAttribute(262, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                b3.OpenComponent<TelerikTextBox>(263);
                b3.AddAttribute(264, "Class", " ");
                b3.AddAttribute(265, "Value", item.Perigrafi);
                b3.AddAttribute(266, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { item.Perigrafi = value; }));
                b3.AddAttribute(267, "ValueExpression", (Expression<Func<string>>)(() => item.Perigrafi));
                b3.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(269);
            builder.AddAttribute(270, "Field", "Poso");
            // The total is recomputed on each render. For example, lines with Poso 100 and 50 put
            // 150 in the title, and a null list shows 0.
            builder.AddAttribute(271, "Title", $"Ποσό ({Model?.Eggrafes?.Sum(x => x.Poso) ?? 0})");
            builder.AddAttribute(272, "TextAlign", (Telerik.Blazor.ColumnTextAlign?)Telerik.Blazor.ColumnTextAlign.Right);
            builder.AddAttribute(273, "DisplayFormat", "{0:C2}");
            builder.AddAttribute(274, "Width", "140px");
            builder.AddAttribute(275, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                b3.OpenComponent<TelerikNumericTextBox<decimal>>(276);
                b3.AddAttribute(277, "Value", item.Poso);
                b3.AddAttribute(278, "ValueExpression", (Expression<Func<decimal>>)(() => item.Poso));
                // The editor reports through OnPosaChanged instead of writing Poso itself, so
                // PosoFpa and SinolikoPoso update along with it.
                b3.AddAttribute(279, "ValueChanged", EventCallback.Factory.Create<decimal>(this, val => { OnPosaChanged(val, item, "Poso"); }));
                b3.AddAttribute(280, "Class", " ");
                b3.AddAttribute(281, "Arrows", false);
                b3.AddAttribute(282, "Decimals", 2);
                b3.AddAttribute(283, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(284, "Format", "C");
                b3.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(286);
            builder.AddAttribute(287, "Field", "PosostoFpa");
            builder.AddAttribute(288, "Title", "% Φ.Π.Α");
            builder.AddAttribute(289, "TextAlign", (Telerik.Blazor.ColumnTextAlign?)Telerik.Blazor.ColumnTextAlign.Right);
            builder.AddAttribute(290, "Width", "70px");
            builder.AddAttribute(291, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                b3.OpenComponent<TelerikNumericTextBox<decimal>>(292);
                b3.AddAttribute(293, "Value", item.PosostoFpa);
                b3.AddAttribute(294, "ValueExpression", (Expression<Func<decimal>>)(() => item.PosostoFpa));
                // Editing the rate recalculates PosoFpa and SinolikoPoso from Poso.
                b3.AddAttribute(295, "ValueChanged", EventCallback.Factory.Create<decimal>(this, val => { OnPosaChanged(val, item, "PosostoFpa"); }));
                b3.AddAttribute(296, "Arrows", false);
                b3.AddAttribute(297, "Decimals", 2);
                b3.AddAttribute(298, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(299, "Class", "  w-100");
                b3.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(301);
            builder.AddAttribute(302, "Field", "PosoFpa");
            builder.AddAttribute(303, "Title", $"Φ.Π.Α ({Model?.Eggrafes?.Sum(x => x.PosoFpa) ?? 0})");
            builder.AddAttribute(304, "TextAlign", (Telerik.Blazor.ColumnTextAlign?)Telerik.Blazor.ColumnTextAlign.Right);
            builder.AddAttribute(305, "DisplayFormat", "{0:C2}");
            builder.AddAttribute(306, "Width", "100px");
            builder.AddAttribute(307, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                b3.OpenComponent<TelerikNumericTextBox<decimal>>(308);
                b3.AddAttribute(309, "Value", item.PosoFpa);
                b3.AddAttribute(310, "ValueExpression", (Expression<Func<decimal>>)(() => item.PosoFpa));
                // Editing the VAT amount recalculates the rate from Poso.
                b3.AddAttribute(311, "ValueChanged", EventCallback.Factory.Create<decimal>(this, val => { OnPosaChanged(val, item, "PosoFpa"); }));
                b3.AddAttribute(312, "Arrows", false);
                b3.AddAttribute(313, "Decimals", 2);
                b3.AddAttribute(314, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(315, "Class", "  w-100");
                b3.AddAttribute(316, "Format", "C");
                b3.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(318);
            builder.AddAttribute(319, "Field", "SinolikoPoso");
            builder.AddAttribute(320, "Title", $"Σύνολο ({Model?.Eggrafes?.Sum(x => x.SinolikoPoso) ?? 0})");
            builder.AddAttribute(321, "TextAlign", (Telerik.Blazor.ColumnTextAlign?)Telerik.Blazor.ColumnTextAlign.Right);
            builder.AddAttribute(322, "DisplayFormat", "{0:C2}");
            builder.AddAttribute(323, "Width", "140px");
            builder.AddAttribute(324, "EditorTemplate", (RenderFragment<object>)(ctx => b3 =>
            {
                var item = ctx as TriplotipoEggrafiDto;
                b3.OpenComponent<TelerikNumericTextBox<decimal>>(325);
                b3.AddAttribute(326, "Value", item.SinolikoPoso);
                b3.AddAttribute(327, "ValueExpression", (Expression<Func<decimal>>)(() => item.SinolikoPoso));
                // Editing the total splits it back into Poso and PosoFpa at the row's current
                // rate.
                b3.AddAttribute(328, "ValueChanged", EventCallback.Factory.Create<decimal>(this, val => { OnPosaChanged(val, item, "SinolikoPoso"); }));
                b3.AddAttribute(329, "Arrows", false);
                b3.AddAttribute(330, "Decimals", 2);
                b3.AddAttribute(331, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(332, "Class", "  w-100");
                b3.AddAttribute(333, "Format", "C");
                b3.CloseComponent();
            }));
            builder.AddAttribute(334, "Template", (RenderFragment<object>)(ctx => b3 =>
            {
                // The display template formats the total with F2, which has no currency symbol,
                // while the edited total uses format C.
                b3.AddContent(335, (ctx as TriplotipoEggrafiDto).SinolikoPoso.ToString("F2"));
            }));
            builder.CloseComponent();

            // A locked column keeps the commands visible when the grid scrolls sideways. Edit and
            // Delete follow IsEditEggrafesEnabled.
            builder.OpenComponent<GridCommandColumn>(337);
            builder.AddAttribute(338, "Width", "120px");
            builder.AddAttribute(339, "Locked", true);
            builder.AddAttribute(340, "ChildContent", (RenderFragment<object>)(context => b3 =>
            {
                b3.OpenElement(341, "div");
                b3.AddAttribute(342, "class", "text-center");
                b3.OpenComponent<GridCommandButton>(343);
                b3.AddAttribute(344, "Command", "Edit");
                b3.AddAttribute(345, "Class", "btn-primary btn-sm");
                b3.AddAttribute(346, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(347, "ChildContent", (RenderFragment)(b4 =>
                {
                    b4.AddMarkupContent(348, "<i class=\"fas fa-edit\"></i>");
                }));
                b3.CloseComponent();
                b3.OpenComponent<GridCommandButton>(350);
                b3.AddAttribute(351, "Command", "Delete");
                b3.AddAttribute(352, "Class", "btn-danger btn-sm");
                b3.AddAttribute(353, "Enabled", IsEditEggrafesEnabled);
                b3.AddAttribute(354, "ChildContent", (RenderFragment)(b4 =>
                {
                    b4.AddMarkupContent(355, "<i class=\"fa-solid fa-trash-can fa-fw\"></i>");
                }));
                b3.CloseComponent();
                b3.OpenComponent<GridCommandButton>(357);
                b3.AddAttribute(358, "Command", "Save");
                b3.AddAttribute(359, "Icon", FontIcon.Save);
                b3.AddAttribute(360, "ShowInEdit", true);
                b3.AddAttribute(361, "Class", "btn-secondary btn-sm");
                b3.CloseComponent();
                b3.OpenComponent<GridCommandButton>(363);
                b3.AddAttribute(364, "Command", "Cancel");
                b3.AddAttribute(365, "Icon", FontIcon.Cancel);
                b3.AddAttribute(366, "ShowInEdit", true);
                b3.AddAttribute(367, "Class", "btn-warning btn-sm");
                b3.CloseComponent();
                b3.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Its values become MenuItem.SectionId in LoadEnergeiesMenu and are cast back in
        /// OnEnergeiesMenuItemClicked, so the two places must agree on these numbers.
        /// </summary>
        private enum EnergiesTriplotipou
        {
            Akirosi = 1,
            AkirosiMeAkirotiko = 2,
            CreateGrammatio = 3
        }

        /// <summary>
        /// GetFormState produces only Add and Edit. ReadOnly appears only in the comparison in
        /// BuildRenderTree.
        /// </summary>
        private enum TriplotipaFormStateEnum
        {
            ReadOnly = 1,
            Add = 2,
            Edit = 3
        }

    }
}
