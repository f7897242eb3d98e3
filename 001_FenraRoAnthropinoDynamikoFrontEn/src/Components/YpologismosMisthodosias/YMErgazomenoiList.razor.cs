/*
 * Shows a grid of per-employee payroll calculation rows and adapts it to its parameters: a payroll
 * run, a single employee, an EAP file, a retroactive record, or the signed-in user's own profile.
 * OnInitializedAsync fills any unset nullable flags, seeds initial filters and sorts from
 * whichever ids are set, loads the lookup lists and subscribes to SignalR progress for bulk
 * receipt emails. LoadSubset picks one of three HTTP calls by Mode and by the type T, and all
 * filter properties read from and write to the shared SubsetRequest. Modal flags and the selected
 * ids set here are what the markup uses to open dialogs and navigate between records.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;
using System.Globalization;
using Microsoft.Extensions.Options;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    [Layout(typeof(LayoutChooser))]
    public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
    {

        /// <summary>
        /// Run status; when it equals Apostalmeno, the advance-fetch action is hidden. A null value
        /// counts as "not Apostalmeno".
        /// </summary>
        [Parameter]
        public KatastasiYpologismouMisthodosias? Katastasi { get; set; }

       /// <summary>
       /// When set, it adds the run filter and a surname sort, shows employee columns by default,
       /// and names the SignalR group. OnAntlisiProkatavolonApoOikonomikiClicked and
       /// OnRemoveAllErgazomenousFromYpologismos cast it to int, so it must be set before either
       /// runs.
       /// </summary>
       [Parameter]
       public int? YpologismosMisthodosiasId { get; set; }

       /// <summary>
       /// When set, the grid is limited to this employee and sorted by ImerominiaApo. Outside a
       /// retroactive view it is also limited to the current year, and the default-mode load also
       /// fetches yearly totals.
       /// </summary>
       [Parameter]
       public int? ErgazomenosId { get; set; }

       /// <summary>
       /// Chooses which EAP file filter key EapArcheioId is applied under.
       /// </summary>
       [Parameter]
       public bool IsArcheioProkatavolon { get; set; }

       [Parameter]
       public EapTroposProploromis? EapTroposProploromis { get; set; }

       [Parameter]
       public decimal? StatheroPosoEap { get; set; }

       [Parameter]
       public decimal? PosostoPliroteouEap { get; set; }

       [Parameter]
       public int? EapArcheioId { get; set; }

       [Parameter]
       public int? AnadromikoId { get; set; }

       /// <summary>
       /// Decides the data source in LoadSubset, which delete path is taken, and which actions and
       /// dialogs are allowed.
       /// </summary>
       [Parameter]
       public YpologismosMisthodosiasErgazomenoiListMode Mode { get; set; }

       /// <summary>
       /// Receives a list of ids to remove. It is used by the EapView delete and by
       /// OnErgazomenosClicked, so the parent decides what removal means.
       /// </summary>
       [Parameter]
       public EventCallback<List<int>> YpologismoMisthodosiasErgazomenosCustomDelete { get; set; }

       [Parameter]
       public EventCallback ModalYpologismosErgazomenouClosed { get; set; }

       /// <summary>
       /// Null means OnInitializedAsync computes it. Only an explicit false turns selection off.
       /// </summary>
       [Parameter]
       public bool? IsGridSelectionEnabled { get; set; }

       [Parameter]
       public bool? IsActionsVisible { get; set; }

       [Parameter]
       public bool IsExcelExportEnabled { get; set; } = false;

       [Parameter]
       public bool? IsErgazomenosColumnsVisible { get; set; }

        [Inject]
        public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpService { get; set; }

        [Inject]
        public AnadromikaHttpService AnadromikaHttpService { get; set; }

        [Inject]
        public PairsMisthodosiaHttpService PairsHttpService { get; set; }

        //Sotsera.Blazor Toaster
        [Inject]
        private IToaster _toaster { get; set; }

        //Misthodosia APp State Service
        [Inject]
        public IMisthodosiaAppStateService _appStateService { get; set; }

        //MisthodosiaSignalrService
        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }

        /// <summary>
        /// Null and true both give Multiple; only false gives None.
        /// </summary>
        public GridSelectionMode GridSelectionMode => IsGridSelectionEnabled == false ? GridSelectionMode.None : GridSelectionMode.Multiple;

        public bool IsExportingExcelEap { get; set; } = false;

        /// <summary>
        /// Exact type comparison, so a type derived from AnadromikoErgazomenosYpologismosListDto
        /// does not count as the retroactive view.
        /// </summary>
        public bool IsAnadromikoView => typeof(T) == typeof(AnadromikoErgazomenosYpologismosListDto);

        public List<Pair<int, string>> KatastaseisYpologismouErgazomenou { get; set; }

        public List<Pair<int, string>> EidiMisthodosias { get; set; }

        public List<Pair<int, string>> OmadesMisthodosias { get; set; }

        public List<Pair<int, string>> TypoiAnadromikon { get; set; }

        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

        public int? SelectedErgazomenosId { get; set; }

        public int? SelectedYpologismosMisthodosiasId { get; set; }

        public YpologismosMisthodosiasErgazomenosEditRequest EditedModelFields { get; set; }

        public int? IdToDelete { get; set; }

        public SynolaYpologismonMisthodosiasByEtosDto SynolaDto { get; set; }

        public bool IsApodeixiSendEmailConfirmationModalOpen { get; set; } = false;

        public bool IsApodeixiSendEmailProgressModalOpen { get; set; } = false;

        public SendEmailProgressDto SendEmailProgressDto { get; set; }

        private PreviousNextInfoResponse PreviousNextInfo { get; set; }

        public SubsetRequestIndex SubsetRequestIndexEggrafon { get; set; }

        public bool IsPreviousNextLoading { get; set; } = false;

        public bool IsRemoveSelectedErgazomenoiConfirmModalOpen { get; set; } = false;

        public bool IsRemoveAllErgazomenousConfirmModalOpen { get; set; } = false;

        /// <summary>
        /// Stored in the request as a dd/MM/yyyy string and parsed back by the getter. The setter
        /// only updates the request and does not reload the grid.
        /// </summary>
        public DateTime? SelectedImerominiaApo
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("ImerominiaApo", true);
            set => SubsetRequest.SetFilter("ImerominiaApo", value?.ToString("dd/MM/yyyy"));
        }

        public DateTime? SelectedImerominiaEos
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("ImerominiaEos", true);
            set => SubsetRequest.SetFilter("ImerominiaEos", value?.ToString("dd/MM/yyyy"));
        }

        /// <summary>
        /// Like the date filters, the month and year setters change SubsetRequest without
        /// reloading. They take effect on the next load triggered elsewhere.
        /// </summary>
        public int? SelectedMinas
        {
            get => SubsetRequest.GetFilterSingle<int?>("YpologismosMisthodosiasMinas", true);
            set => SubsetRequest.SetFilter("YpologismosMisthodosiasMinas", value?.ToString());
        }

        public int? SelectedEtos
        {
            get => SubsetRequest.GetFilterSingle<int?>("YpologismosMisthodosiasEtos", true);
            set => SubsetRequest.SetFilter("YpologismosMisthodosiasEtos", value?.ToString());
        }

        /// <summary>
        /// Property setters cannot await, so the reload through OnFilterChanged is queued with
        /// InvokeAsync and the returned task is discarded. A failure there is not observed by the
        /// caller of the setter.
        /// </summary>
        public int? SelectedTyposAnadromikon
        {
            get => SubsetRequest.GetFilterSingle<int?>("TyposAnadromikon", true);
            set =>  InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("TyposAnadromikon", value?.ToString())));
        }

        public int? SelectedKatastaseisYpologismou
        {
            get => SubsetRequest.GetFilterSingle<int?>("KatastasiYpologismouErgazomenou", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("KatastasiYpologismouErgazomenou", value?.ToString())));
        }

        /// <summary>
        /// Multi-select filters are turned into one filter value by FilterHelper before the reload.
        /// The getter reads them back as a list of ints.
        /// </summary>
        public List<int> SelectedOmadesMisthodosias
        {
            get => SubsetRequest.GetFilterList<int>("OmadaYpologismouMisthodosiasId", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("OmadaYpologismouMisthodosiasId", FilterHelper.EnumerableToPropertyFilterValue(value))));
        }

        public List<int> SelectedEidiMetavolis
        {
            get => SubsetRequest.GetFilterList<int>("YpologismosMisthodosiasEidosMisthodosiasId", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("YpologismosMisthodosiasEidosMisthodosiasId", FilterHelper.EnumerableToPropertyFilterValue(value))));
        }

        public List<int> SelectedEidiSymvasis
        {
            get => SubsetRequest.GetFilterList<int>("EidosSymvasis", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("EidosSymvasis", FilterHelper.EnumerableToPropertyFilterValue(value))));
        }

        public bool? EinaiSeArxeioEapFilter
        {
            get => SubsetRequest.GetFilterSingle<bool?>("einaiSeArxeioEap", true);
            set => InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("einaiSeArxeioEap", value?.ToString())));
        }

        /// <summary>
        /// Rebuilt on every access, so visibility always reflects the current Mode, Katastasi and
        /// run id. The email action is hidden in EapView and Anadromiko modes. The advance-fetch
        /// action needs a run id and a status other than Apostalmeno.
        /// </summary>
        private List<ActionMenuItem> Actions
        {
            get
            {
                var actions = new List<ActionMenuItem>()
                {
                    new ActionMenuItem()
                    {
                        Section = "Αποστολή Email Απόδειξης Πληρωμής",
                        IsVisible = Mode != YpologismosMisthodosiasErgazomenoiListMode.EapView && Mode != YpologismosMisthodosiasErgazomenoiListMode.Anadromiko,
                        OnItemClicked = o => OnApostoliEmailsClicked(),
                    }
                };

                actions.Add(new ActionMenuItem()
                {
                    Section = "Άντληση Προκαταβολών από Οικονομική",
                    IsVisible = Katastasi != KatastasiYpologismouMisthodosias.Apostalmeno  && YpologismosMisthodosiasId.HasValue,
                    OnItemClicked = async o => await OnAntlisiProkatavolonApoOikonomikiClicked()
                });

                return actions;
            }
        }


        /// <summary>
        /// Keeps the grid's current selection for the remove-selected flow.
        /// </summary>
        protected void OnSelect(IEnumerable<T> employees)
        {
            SelectedErgazomenoi = employees;
        }

        protected override async Task OnInitializedAsync()
        {
            // Parsed as (IsAnadromikoView || ErgazomenosId.HasValue) ? (Mode != MyProfile) : true.
            // For example, an employee view in MyProfile mode gives false, so GridSelectionMode
            // becomes None; a plain run view always gives true.
            IsGridSelectionEnabled ??= IsAnadromikoView || ErgazomenosId.HasValue ? (Mode != YpologismosMisthodosiasErgazomenoiListMode.MyProfile) : true;
            IsActionsVisible ??= Mode != YpologismosMisthodosiasErgazomenoiListMode.MyProfile;
            // Employee columns default on only when the list is scoped to a run or an EAP file,
            // where rows belong to different employees.
            IsErgazomenosColumnsVisible ??= YpologismosMisthodosiasId.HasValue || EapArcheioId.HasValue;

            // These blocks are independent and additive, so several ids set together combine their
            // filters and sorts in this order.
            if (YpologismosMisthodosiasId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("YpologismosMisthodosiasId", YpologismosMisthodosiasId.ToString()));
                InitialSorts.Add(new PropertySort("Eponimo", false));
            }

            if (ErgazomenosId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));

                //If not anadromiko
                if (!AnadromikoId.HasValue)
                    InitialFilters.Add(new PropertyFilter("YpologismosMisthodosiasEtos", DateTime.Now.Year.ToString()));

                InitialSorts.Add(new PropertySort("ImerominiaApo", true));
            }

            if (EapArcheioId.HasValue)
            {
                if (IsArcheioProkatavolon)
                    InitialFilters.Add(new PropertyFilter("ArcheioEapProkatavolisId", EapArcheioId.ToString()));
                else
                    InitialFilters.Add(new PropertyFilter("ArcheioEapId", EapArcheioId.ToString()));

                InitialSorts.Add(new PropertySort("Eponimo", false));
            }

            if (AnadromikoId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("AnadromikoId", AnadromikoId.ToString()));

                InitialSorts.Add(new PropertySort("Eponimo", false));
            }

            // The profile view only lists calculations whose employee status is Apostalenta inside
            // runs whose status is Apostalmeno. Both values are sent as their integer enum values.
            if(Mode == YpologismosMisthodosiasErgazomenoiListMode.MyProfile)
            {
                InitialFilters.Add(new PropertyFilter("katastasiYpologismouErgazomenou", ((int)KatastasiYpologismouErgazomenou.Apostalenta).ToString()));
                InitialFilters.Add(new PropertyFilter("KatastasiYpologismouMisthodosias", ((int)KatastasiYpologismouMisthodosias.Apostalmeno).ToString()));
            }

            // Enum lists are built locally; the pay kinds, payroll groups and contract kinds come
            // from the server. Contract kinds use a cached call.
            KatastaseisYpologismouErgazomenou = EnumHelper.GetDescriptionsList<KatastasiYpologismouErgazomenou>();
            TypoiAnadromikon = EnumHelper.GetDescriptionsList<TyposAnadromikon>();
            EidiMisthodosias = await PairsHttpService.GetEidiMistodosiasAsync();
            OmadesMisthodosias = await PairsHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
            // Runs after the lookups, so progress events cannot arrive before the lists exist.
            await registerToSignalR();
        }



        /// <summary>
        /// Override of the base list's loader. Each branch uses an 'as' cast, which leaves Subset
        /// null if the service returns a subset of a different element type than T.
        /// </summary>
        public override async Task LoadSubset()
        {
            if (Mode == YpologismosMisthodosiasErgazomenoiListMode.MyProfile)
            {
                var subset = await YpologismosMisthodosiasHttpService.GetMyMisthodosiesSubset(SubsetRequest);
                Subset = subset as Subset<T>;
            }
            else if (IsAnadromikoView)
            {
                var subset = await AnadromikaHttpService.GetAnadromikoErgazomenosYpologismosDetailSubset(SubsetRequest);
                Subset = subset as Subset<T>;

            }
            else
            {
                var subset = await YpologismosMisthodosiasHttpService.GetSubsetYpologismosMisthodosiasErgazomenos(SubsetRequest);
                Subset = subset as Subset<T>;

                // Yearly totals are only fetched in the default branch and only for a
                // single-employee view, using the same filters as the grid.
                if (ErgazomenosId.HasValue)
                    SynolaDto = await YpologismosMisthodosiasHttpService.GetSynolaYpologismenonMisthodosionErgazomenoByEtos(SubsetRequest);
            }

            StateHasChanged();
        }

        /// <summary>
        /// Prepares previous/next navigation for the record modal. It copies the current request
        /// and records the row's position on the loaded page plus the total filtered count. For
        /// example, the third row of the page gives ViewingIndex 2. If the row is not on the page,
        /// IndexOf yields -1.
        /// </summary>
        public async Task OnYpologismosErgazomenouModalOpen(int ypologismosId, int ergazomenosId)
        {
            SelectedErgazomenosId = ergazomenosId;
            SelectedYpologismosMisthodosiasId = ypologismosId;
            SubsetRequestIndexEggrafon = new SubsetRequestIndex(SubsetRequest);
            var itemToFind = Subset.Data.FirstOrDefault(x => x.YpologismosMisthodosiasId == ypologismosId && x.ErgazomenosId == ergazomenosId);
            SubsetRequestIndexEggrafon.ViewingIndex = Subset.Data.ToList().IndexOf(itemToFind);
            SubsetRequestIndexEggrafon.TotalLength = Subset.FilteredLength;
            PreviousNextInfo = await YpologismosMisthodosiasHttpService.GetPreviousNextInfoYpologismosMisthodosiasErgazomenos(SubsetRequestIndexEggrafon);
            StateHasChanged();
        }

        /// <summary>
        /// async void, so exceptions from the parent callback are not returned to a caller. The
        /// grid reload is started before the selection is cleared and the parent is told.
        /// </summary>
        public async void OnYpologismosErgazomenouModalClose()
        {
            ReloadGridData();
            SelectedErgazomenosId = null;
            SelectedYpologismosMisthodosiasId = null;
            if (ModalYpologismosErgazomenouClosed.HasDelegate)
                await ModalYpologismosErgazomenouClosed.InvokeAsync();

            StateHasChanged();
        }

        /// <summary>
        /// Sends EditedModelFields, not args.Item, so OnMisthodosiaErgazomenosChanged must have run
        /// for this row first. The grid reloads only when the service returns a non-null result.
        /// </summary>
        private async Task OnUpdateItem(GridCommandEventArgs args)
        {
            var item = (T)args.Item;
            var result = await YpologismosMisthodosiasHttpService.UpdateYpologismoMisthodosiasErgazomenos(EditedModelFields);
            if (result != null)
                ReloadGridData();

            StateHasChanged();
        }

        public void OnMisthodosiaErgazomenosChanged(YpologismosMisthodosiasErgazomenosEditRequest editedErgazomenosFields)
        {
            EditedModelFields = editedErgazomenosFields;
            StateHasChanged();
        }

        /// <summary>
        /// Only Default mode deletes through the service; EapView hands the id to the parent
        /// callback. In any other mode nothing happens and IdToDelete stays set.
        /// </summary>
        private async Task DeleteYpologismoMisthodosiasErgazomenos()
        {
            if (IdToDelete is not null)
            {
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.Default)
                {
                    await YpologismosMisthodosiasHttpService.DeleteYpologismoMisthodosiasErgazomenos((int)IdToDelete);
                    IdToDelete = null;
                    ReloadGridData();
                }
                else if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView)
                {
                    await YpologismoMisthodosiasErgazomenosCustomDelete.InvokeAsync(new List<int> { (int)IdToDelete });
                    IdToDelete = null;
                    ReloadGridData();
                }
            }
        }

        private void OnApostoliEmailsClicked()
        {
            IsApodeixiSendEmailConfirmationModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// The cast throws if no run id is set; the menu item that calls this is only visible when
        /// the id has a value.
        /// </summary>
        private async Task OnAntlisiProkatavolonApoOikonomikiClicked()
        {
            await YpologismosMisthodosiasHttpService.AntlisiProkatavolonApoOikonomiki((int)YpologismosMisthodosiasId);
        }

        /// <summary>
        /// The confirmation always closes first. In EapView an error toast is shown instead of
        /// sending. Otherwise the progress modal opens and the bulk send starts with the current
        /// SubsetRequest.
        /// </summary>
        private async Task OnSendEmailApodeixiMisthodosiasConfirmed()
        {
            IsApodeixiSendEmailConfirmationModalOpen = false;

            if(Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView)
            {
                _toaster.Error("Δεν επιτρέπεται η ενεργεια μεσα Απο την προβολή Αρχειου ΕΑΠ");
                IsApodeixiSendEmailConfirmationModalOpen = false;
                return;
            }

            IsApodeixiSendEmailProgressModalOpen = true;
            await MisthodosiaSignalrService.StartMazikiApostoliEmailsApodeixisPliromis(SubsetRequest);
        }


        /// <summary>
        /// The group name ends with the run id. With no run id, nothing is appended after the final
        /// underscore.
        /// </summary>
        private async Task registerToSignalR()
        {
            await MisthodosiaSignalrService.JoinGroupAsync($"pub_sendEmailPliromis_ym_{YpologismosMisthodosiasId}");
            MisthodosiaSignalrService.OnMazikiApostoliEmailsApodeixisPliromisProgressed += OnSendEmailsProgressed;
        }

        /// <summary>
        /// Progress can come from a send started elsewhere in the same group. A Started message
        /// therefore opens the progress modal even if the user did not confirm a send here.
        /// </summary>
        private void OnSendEmailsProgressed(object sender, SendEmailProgressDto e)
        {
            SendEmailProgressDto = e;
            if (SendEmailProgressDto.Started && !IsApodeixiSendEmailProgressModalOpen)
                IsApodeixiSendEmailProgressModalOpen = true;

            StateHasChanged();
        }

        /// <summary>
        /// Does not open the confirmation when nothing is selected; a warning is shown instead.
        /// </summary>
        private void OnOpenRemoveSelectedErgazomenoiConfirmModalClicked()
        {
            if (!SelectedErgazomenoi.Any())
            {
                _toaster.Warning("Δεν έχουν επιλεγεί Εργαζόμενoι για αφαίρεση");
                return;
            }       

            IsRemoveSelectedErgazomenoiConfirmModalOpen = true;
        }

        /// <summary>
        /// Sends the rows' own Ids, not employee ids. Re-applying the grid's current state makes
        /// the grid read its data again while keeping its paging, sorting and filters.
        /// </summary>
        private async Task OnRemoveSelectedErgazomenoiFromYpologismos()
        {
            IsRemoveSelectedErgazomenoiConfirmModalOpen = false;
            var ids = SelectedErgazomenoi.Select(x=> x.Id).ToList();
            await YpologismosMisthodosiasHttpService.DeleteYpologismoiMisthodosiasErgazomenoi(ids);
            
            if(Grid is not null)
               await Grid.SetStateAsync(Grid.GetState());
        }

        /// <summary>
        /// Removes every employee calculation of the run by run id, then refreshes the grid the
        /// same way as the selected-rows removal.
        /// </summary>
        private async Task OnRemoveAllErgazomenousFromYpologismos()
        {
            IsRemoveAllErgazomenousConfirmModalOpen = false;
            await YpologismosMisthodosiasHttpService.DeleteAllYpologismoiMisthodosiasErgazomenoi((int)YpologismosMisthodosiasId);

            if (Grid is not null)
                await Grid.SetStateAsync(Grid.GetState());
        }
         
        /// <summary>
        /// Exports using the current filters and sorts in SubsetRequest, not only the loaded page.
        /// </summary>
        private async Task OnExportExcelYpologismosMisthodosiasErgazomenoiClicked()
        {
            await YpologismosMisthodosiasHttpService.DownloadYpologismosMisthodosiasErgazomenoiToExcel(SubsetRequest);
        }

        
    
        #region Members the markup and the other pieces call

        [Inject]
        private IOptions<MisthodosiaFrontEndSettings> settings { get; set; }

        /// <summary>
        /// Getting or setting this property reads or writes the static
        /// NavigationHelperFunctions.JSRuntime, so injection here sets a value shared by every user
        /// of that helper.
        /// </summary>
        [Inject]
        private IJSRuntime _jsRuntime { get => NavigationHelperFunctions.JSRuntime; set => NavigationHelperFunctions.JSRuntime = value; }

        /// <summary>
        /// A single el-GR culture instance kept for formatting in the markup.
        /// </summary>
        private readonly CultureInfo cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        /// <summary>
        /// The initial (first) calculation of a payroll run; the columns of the checks before a
        /// run show only for it.
        /// </summary>
        public bool IsArxiki { get; set; }

        private SymmetoxikoProfilDto symmetoxikoProfil { get; set; } = new();

        public int? SelectedYpMisthodosiasErgId { get; set; }

        private bool IsOmikrovemenoi { get; set; }

        private RenderFragment NeaMisthodosiaTemplate => builder => builder.AddContent(0, "Νέα μισθοδοσία");

        private RenderFragment KatastasiYpologismouTooltipTemplate => builder => builder.AddContent(0, "Κατάσταση υπολογισμού εργαζομένου");

        /// <summary>
        /// Shows the row's Sfalma text, falling back to a fixed warning message when Sfalma is null
        /// or the context is not a list row.
        /// </summary>
        private RenderFragment<object> bodyTooltipTemplate => context => builder =>
            builder.AddContent(0, (context as YpologismosMisthodosiasErgazomenosListDto)?.Sfalma ?? "Υπάρχουν προειδοποιήσεις");

        /// <summary>
        /// Renders nothing when the context is not a list row.
        /// </summary>
        private RenderFragment<object> errorTooltipTemplate => context => builder =>
            builder.AddContent(0, (context as YpologismosMisthodosiasErgazomenosListDto)?.ErrorsInYpologismos);

        private bool CheckIfAllowed(MyPermissionTypes permission)
        {
            // Payroll actions are open to administrators and the payroll office.
            return _appStateService.User.IsAdmin() || _appStateService.User.IsYpallilosGrafeiouMisthodosias();
        }

        /// <summary>
        /// Navigates to the create page for a new payroll run; there is no async work, so a
        /// completed task is returned.
        /// </summary>
        private Task StartYpologismosErgazomenosDashboardFlowAsync()
        {
            NavigationManager.NavigateTo("/m/ypologismoi-misthodosias/Create");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Looks the row up by its own Id on the loaded page and opens the modal with that row's
        /// employee id. If the row is not on the page, nothing happens.
        /// </summary>
        private async Task StartYpologismosErgazomenosEditFlowAsync(int ypologismosMisthodosiasId, int ypologismosMisthodosiasErgazomenosId, YpologismosMisthodosiasErgazomenoiListMode mode)
        {
            var item = Subset?.Data?.FirstOrDefault(x => x.Id == ypologismosMisthodosiasErgazomenosId);
            if (item != null)
                await OnYpologismosErgazomenouModalOpen(ypologismosMisthodosiasId, item.ErgazomenosId);
        }

        /// <summary>
        /// The route carries the run id and the row id, with zeros in the other two segments.
        /// </summary>
        private Task StartYpologismosErgazomenosDilwsiApodoxwnFlowAsync(YpologismosMisthodosiasErgazomenosListDto dto)
        {
            NavigationManager.NavigateTo($"YpologismosMisthodosias/{dto.YpologismosMisthodosiasId}/MisthodosiaErgazomenou/0/{dto.Id}/0/DilwseisApodoxon");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Remembers which row the send is for, then opens the same confirmation dialog as the bulk
        /// send.
        /// </summary>
        private Task OnSendEmailApodeixiMisthodosiasClickAsync(int ypologismosMisthodosiasErgazomenosId)
        {
            SelectedYpMisthodosiasErgId = ypologismosMisthodosiasErgazomenosId;
            OnApostoliEmailsClicked();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The bool is sent through bool.ToString, so the filter value is "True" or "False".
        /// </summary>
        private async Task OnIsomikrovemenoiChanged(bool isOmikrovemenoi)
        {
            IsOmikrovemenoi = isOmikrovemenoi;
            await OnFilterChanged(new PropertyFilter("omikrovemenoi", isOmikrovemenoi.ToString()));
        }

        /// <summary>
        /// Refreshes through the base class's state-based reload rather than ReloadGridData.
        /// </summary>
        private async Task OnRefreshGridClicked()
        {
            await RefreshThroughState();
        }

        /// <summary>
        /// Unlike DeleteYpologismoMisthodosiasErgazomenos, this passes the employee id rather than
        /// a row id. It reloads the grid whatever the parent did.
        /// </summary>
        private async Task OnErgazomenosClicked(int ergazomenosId)
        {
            // Removes the employee's calculation from the payroll run through the parent.
            await YpologismoMisthodosiasErgazomenosCustomDelete.InvokeAsync(new List<int> { ergazomenosId });
            ReloadGridData();
        }

        /// <summary>
        /// Navigates to the employee's page under /m/Ergazomenos.
        /// </summary>
        private Task AddPliromi(int ergazomenosId)
        {
            NavigationManager.NavigateTo($"/m/Ergazomenos/{ergazomenosId}/");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Holds the access role as a string. It defaults to the name of the OLOKLIRI member of
        /// Helpers.AccessMode, taken with nameof.
        /// </summary>
        private class SymmetoxikoProfilDto
        {
            public string Role { get; set; } = nameof(Helpers.AccessMode.OLOKLIRI);
        }

        #endregion
    }
}
