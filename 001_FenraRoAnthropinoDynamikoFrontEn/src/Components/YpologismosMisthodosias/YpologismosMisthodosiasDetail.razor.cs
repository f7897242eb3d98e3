/*
 * Blazor page for creating a payroll calculation record or opening an existing one, chosen by
 * whether the route carries an id. On first load it fills the lookup lists, then loads the record
 * or builds a new provisional one, then sets up the filters, subscribes to SignalR for saved
 * records, and builds the report menu. Later parameter passes recompute the calculated flag and
 * subscribe again. User actions go through the HTTP service: lock/unlock, creating a record
 * without employees, and saving or deleting retroactive amounts, after which the page re-renders.
 * Model must exist before the filter setters, report menu or action menu read it.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.Configuration;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/m/ypologismoi-misthodosias/Create")]
    [Route("/m/ypologismoi-misthodosias/{YpologismosMisthodosiasId:int}/")]
    public partial class YpologismosMisthodosiasDetail : ComponentBase, IAsyncDisposable
    {
        #region Components
        /// <summary>
        /// References bound by the markup. The retroactive save and delete handlers call
        /// ReloadGridData on AnadromikaListRef without a null check, so it must be bound before
        /// they run.
        /// </summary>
        public TelerikTabStrip? TabStrip;
        public AnadromikaList? AnadromikaListRef;
        #endregion

        #region Parameters
        /// <summary>
        /// Null on the Create route, which makes _InitializeModel build a new record instead of
        /// fetching one.
        /// </summary>
        [Parameter]
        public int? YpologismosMisthodosiasId { get; set; }

        /// <summary>
        /// Supplies the user and profile that decide whether the unlock action is shown.
        /// </summary>
        [Inject]
        public IMisthodosiaAppStateService appStateSrv { get; set; } = null!;

        #endregion

        #region Services
        [Inject]
        public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpService { get; set; } = null!;
        [Inject]
        public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; } = null!;
        [Inject]
        public PairsMisthodosiaHttpService PairsHttpService { get; set; } = null!;
        [Inject]
        public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; } = null!;
        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; } = null!;

        #endregion

        /// <summary>
        /// Null until _InitializeModel runs in OnInitializedAsync. Most members here read Model
        /// without a null check and rely on that order.
        /// </summary>
        public YpologismosMisthodosiasDto Model { get; set; } = null!;
        public List<OmadaYpologismouMisthodosiasBaseDto> OmadesYpologismou { get; set; } = null!;

        /// <summary>
        /// Read by ProgressBarValue without a null check, so it must be set before that property
        /// renders.
        /// </summary>
        public YpologismosProgressDto YpologismosProgress { get; set; } = null!;

        private Subset<EidosMisthodosiasListDto>? EidiMisthodosiasList { get; set; } = null!;

        /// <summary>
        /// Set to true only in OnInitializedAsync, when the loaded record has PliromiAnadromikon.
        /// Nothing here sets it back to false.
        /// </summary>
        public bool IsPliromiAnadromikonEnabled { get; set; }

        /// <summary>
        /// True for a saved record whose state is anything other than Prosorino.
        /// OnSaveXorisErgazomenousClicked resets it to false while the record is still provisional.
        /// </summary>
        public bool IsYpologismeno { get; set; }
        public YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto> ErgazomenoiListComponent { get; set; } = null!;
        public List<ErgazomenosEggrafoListDto> EggrafaYpologismouList { get; set; } = null!;
        public SynolaYpologismonMisthodosiasByEtosDto? Synola { get; set; }

        public bool IsLoadingSave { get; set; } = false;

        public bool IsAddModalOpen { get; set; }

        public bool IsConfirmDialogOpen_Ypologismos { get; set; } = false;
        public bool IsConfirmDialogOpen_YpologismosMiOlokliromenon { get; set; } = false;
        public bool IsConfirmDialogOpen_EpanaYpologismos { get; set; } = false;

        public bool HasErgazomenous
        {
            get
            {
                // When the component is null the lifted comparison null > 0 gives false, so a
                // missing list counts as having no employees.
                return this.ErgazomenoiListComponent?.TotalItemsCount > 0;
            }
        }
        public int ProgressBarValue
        {
            get
            {
                // Guards the division below against a zero total. A negative total also shows 0.
                if (this.YpologismosProgress.SynoloErgazomenon <= 0) { return 0; }
                // Integer division truncates. For example, 7 of 9 employees gives 700 / 9 = 77.
                return this.YpologismosProgress.YpologismenoiErgazomenoi * 100 / this.YpologismosProgress.SynoloErgazomenon;
            }
        }

        /// <summary>
        /// Expression-bodied, so the menu is rebuilt on every read and each IsVisible reflects the
        /// current Model state.
        /// </summary>
        private List<ActionMenuItem> Actions => new List<ActionMenuItem>
        {
            new ActionMenuItem
            {
                Section = "Ενέργειες",
                SubSectionList=new List<ActionMenuItem>
                {
                    new ActionMenuItem
                    {
                        // Lock is offered only for a saved record in the Ysteroforisi state.
                        Section="Κλείδωμα",
                        IconClass="fas fa-lock",
                        IsVisible = Model != null && Model.Id > 0 && Model.Katastasi == KatastasiYpologismouMisthodosias.Ysteroforisi,
                        OnItemClicked = async (object obj)=>
                        {
                           // Moves the record to Kleidomenos. The menu then shows Unlock instead
                           // of Lock on the next render.
                           await OnKleidomaClicked();
                        }
                    },
                    new ActionMenuItem
                    {
                        Section="Ξεκλείδωμα",
                        IconClass="fas fa-unlock-alt",
                        IsVisible = Model != null && Model.Id > 0 && Model.Katastasi == KatastasiYpologismouMisthodosias.Kleidomenos && (appStateSrv.User.IsAdmin() || appStateSrv.UserProfile.CanLockYpologismoMisthodosias),
                        OnItemClicked = async (object obj)=>
                        {
                           // The unlock item is visible only for a saved, locked record and only
                           // to admins or users whose profile has CanLockYpologismoMisthodosias.
                           // It returns the record to Ysteroforisi.
                           await OnKseKleidomaClicked();
                        }
                    },
                }
            }
        };

        public bool IsFiltersInitialized { get; set; }
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; } = null!;
        public List<Pair<int, string>> EidiApascholisis { get; set; } = null!;
        public List<Pair<int, string>> EidiErgazomenou { get; set; } = null!;
        public List<Pair<int, string>> OmadesMisthodosias { get; set; } = null!;
        /// <summary>
        /// Each Selected* setter stores the list and also writes it into Model as a string through
        /// CreateStringApoListFiltronYpologismou. Assigning one before Model exists would throw
        /// NullReferenceException.
        /// </summary>
        public List<int> SelectedEidiApascholisis { get => selectedEidiApascholisis; set { selectedEidiApascholisis = value; this.Model.EidosApasxolisis = value.CreateStringApoListFiltronYpologismou(); } }
        public List<int> SelectedEidiErgazomenou { get => selectedEidiErgazomenou; set { selectedEidiErgazomenou = value; this.Model.EidosErgazomenou = value.CreateStringApoListFiltronYpologismou(); } }
        public List<int> SelectedEidiSymvasis { get => selectedEidiSymvasis; set { selectedEidiSymvasis = value; this.Model.EidosSymvasis = value.CreateStringApoListFiltronYpologismou(); } }
        public List<int> SelectedOmadesMisthodosias { get => selectedOmadesMisthodosias; set { selectedOmadesMisthodosias = value; this.Model.OmadesMisthodosias = value.CreateStringApoListFiltronYpologismou(); } }

        /// <summary>
        /// Backing fields for the Selected* properties. They are read back unchanged by the
        /// getters.
        /// </summary>
        private List<int> selectedEidiApascholisis;
        private List<int> selectedEidiErgazomenou;
        private List<int> selectedEidiSymvasis;
        private List<int> selectedOmadesMisthodosias;
        /// <summary>
        /// Built by InitReports. Each call replaces the whole list.
        /// </summary>
        private List<ReportMenuItem> MisthodotikiKatastasiReports;

        [Inject]
        private NavigationManager _navManager { get; set; } = null!;
        [Inject]
        private IJSRuntime _jSRuntime { get; set; } = null!;

        /// <summary>
        /// Builds the fixed print entries under one "Εκτυπώσεις" section, each routed to
        /// GetListReport. It then appends the payment-receipt entry when the record is saved.
        /// </summary>
        private void InitReports()
        {
            this.MisthodotikiKatastasiReports = new List<ReportMenuItem>
            {
                new ReportMenuItem
                {
                    Section="Εκτυπώσεις",
                    SubSectionList=new List<ReportMenuItem>
                    {
                        new ReportMenuItem
                        {
                            Section="Εκτύπωση Μισθοδοτικής Κατάστασης",
                            Page="/MisthodosiaViewReports/ReportMisthodotikiKatastasi/",
                            OnItemClicked= async (item) =>
                            {
                                // The as cast yields null if the clicked item is not a
                                // ReportMenuItem.
                                await GetListReport(item as ReportMenuItem);
                            }
                        },
                        new ReportMenuItem
                        {
                            Section="Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ",
                            Page="/MisthodosiaViewReports/ReportMisthodotikiKatastasiOAED/",
                            OnItemClicked= async (item) =>
                            {
                                await GetListReport(item as ReportMenuItem);
                            }
                        },
                        new ReportMenuItem
                        {
                            Section="Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ με Ανάλυση Πακέτων",
                            Page="/MisthodosiaViewReports/ReportMisthodotikiKatastasiOAEDMeAnalysi/",
                            OnItemClicked= async (item) =>
                            {
                                await GetListReport(item as ReportMenuItem);
                            }

                        },
                        new ReportMenuItem
                        {
                            Section="Εκτύπωση Δανείων",
                            Page="/MisthodosiaViewReports/ReportDaneionMisthodotikisKatastasis/",
                            OnItemClicked= async (item) =>
                            {
                                await GetListReport(item as ReportMenuItem);
                            }

                        },
                        new ReportMenuItem
                        {
                            Section="Εκτύπωση Προκαταβολών (ΕΑΠ)",
                            Page="/MisthodosiaViewReports/ReportProkatavolesEAP/",
                            OnItemClicked= async (item) =>
                            {
                                await GetListReport(item as ReportMenuItem);
                            }
                        }
                    }
                }
            };

            // Runs after the list is rebuilt, so the receipt entry lands in the fresh section
            // rather than a discarded one.
            CheckRightEktyposiApodeixeonPliromisLinkExists();
        }

        /// <summary>
        /// Adds the payment-receipt entry whose page embeds the record id; for example, Id 42 gives
        /// "/MisthodosiaViewReports/GetReportApodeixeisPliromisYpologismou/42". The Any check keeps
        /// a repeated call from adding a duplicate. The entry is marked IsPostRequest = false and,
        /// unlike the others, has no OnItemClicked handler.
        /// </summary>
        private void CheckRightEktyposiApodeixeonPliromisLinkExists()
        {
            // False both for a null Model and for an unsaved record with Id 0, so new records get
            // no receipt link.
            if (Model?.Id > 0)
            {
                var ektyposeisSection = this.MisthodotikiKatastasiReports?.FirstOrDefault(x => x.Section == "Εκτυπώσεις");
                if (ektyposeisSection != null)
                {
                    if (!ektyposeisSection.SubSectionList.Any(x => x.Section == "Εκτύπωση Αποδείξεων Πληρωμής"))
                    {
                        ektyposeisSection.SubSectionList.Add(new ReportMenuItem
                        {
                            Section = "Εκτύπωση Αποδείξεων Πληρωμής",
                            Page = $"/MisthodosiaViewReports/GetReportApodeixeisPliromisYpologismou/{Model.Id}",
                            IsPostRequest = false
                        });
                    }
                }
            }
        }

        #region Lifecycle Methods
        /// <summary>
        /// Order matters: Model must exist before the filter setters write into it, and before
        /// InitReports reads its Id.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await _InitializeLists();
            await _InitializeModel();
            _InitializeFilters();

            if (this.Model.Id > 0)
            {
                // Only saved records are subscribed. A new record has Id 0 and nothing to track
                // yet.
                await this.registerToSignalR();
            }

            if (Model.PliromiAnadromikon)
            {
                IsPliromiAnadromikonEnabled = true;
            }

            // Built after Model loads so the receipt entry can include its Id.
            InitReports();

            this.StateHasChanged();
        }


        /// <summary>
        /// Blazor runs this after OnInitializedAsync and again whenever parameters are set. Model
        /// is loaded only in OnInitializedAsync, so this method just recomputes IsYpologismeno and
        /// subscribes to SignalR again.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // The null-conditional makes a missing Model count as not calculated. Model.Katastasi
            // is read only when Id > 0, since && short-circuits.
            IsYpologismeno = Model?.Id > 0 && !(Model.Katastasi == KatastasiYpologismouMisthodosias.Prosorino);

            if (this.Model.Id > 0)
            {
                await this.registerToSignalR();
            }
        }

        private async Task _InitializeModel()
        {
            if (YpologismosMisthodosiasId != null)
            {
                // Fetches the stored record for the route id and replaces Model with it.
                var ypologismosOnLoad = await YpologismosMisthodosiasHttpService.GetYpologismosMisthodosiasById(YpologismosMisthodosiasId.Value);
                this.Model = ypologismosOnLoad;

                // Totals are loaded only for existing records. For a new record Synola stays null.
                await LoadSynolaYpologismou();
            }
            else
            {
                // A new record starts provisional, dated to the current local year and month. For
                // example, a page opened in month 3 gets Minas 3.
                this.Model = new YpologismosMisthodosiasDto
                {
                    Katastasi = KatastasiYpologismouMisthodosias.Prosorino,
                    Etos = DateTime.Now.Year,
                    Minas = DateTime.Now.Month,
                };
            }
        }
        #endregion

        /// <summary>
        /// For an unsaved record, creates it on the server with CreateXorisErgazomenous set,
        /// replaces Model with the returned record, and navigates to its id route without a full
        /// page reload. Records that are already saved skip creation.
        /// </summary>
        private async Task OnSaveXorisErgazomenousClicked()
        {
            if (this.Model.Id == 0)
            {
                this.Model.CreateXorisErgazomenous = true;

                // The returned record replaces Model, so the Id used in the navigation below is
                // the one the server assigned.
                this.Model = (await YpologismosMisthodosiasHttpService.CreateYpologismoMisthodosiasAsync(this.Model)).YpologismosMisthodosias;
                _navManager.NavigateTo($"/m/ypologismoi-misthodosias/{this.Model.Id}", false);
            }

            // A provisional record is shown as not calculated.
            if (this.Model.Katastasi == KatastasiYpologismouMisthodosias.Prosorino)
            {
                this.IsYpologismeno = false;
            }

            this.StateHasChanged();
        }

        /// <summary>
        /// Sends the selected retroactive amounts tagged with the current record id. Only on
        /// success does it reload the grid and close the add modal; on failure the modal stays
        /// open.
        /// </summary>
        private async Task OnAnadromikaProsPliromiSaveClicked(IEnumerable<AnadromikoListDto> toSave)
        {
            var request = new AnadromikaProsPliromiRequestDto
            {
                YpologismosMisthodosiasId = Model.Id,
                Anadromika = toSave
            };

            if (await YpologismosMisthodosiasHttpService.SaveAnadromikaProsPliromiAsync(request) == true)
            {
                this.AnadromikaListRef.ReloadGridData();
                this.IsAddModalOpen = false;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Sends the selected amounts for deletion with the current record id. On success it
        /// reloads the grid; the add modal is not touched.
        /// </summary>
        private async Task OnAnadromikaProsPliromiDeleteClicked(IEnumerable<AnadromikoListDto> toSave)
        {
            var request = new AnadromikaProsPliromiRequestDto
            {
                YpologismosMisthodosiasId = Model.Id,
                Anadromika = toSave
            };

            if (await YpologismosMisthodosiasHttpService.DeleteAnadromikoProsPliromiAsync(request) == true)
            {
                this.AnadromikaListRef.ReloadGridData();
            }

            this.StateHasChanged();
        }

        /// <summary>
        /// Model is updated before the request, so the next render of the rebuilt Actions menu
        /// swaps Unlock for Lock. The request's result is not read here.
        /// </summary>
        private async Task OnKseKleidomaClicked()
        {
            this.Model.Katastasi = KatastasiYpologismouMisthodosias.Ysteroforisi;
            await YpologismosMisthodosiasHttpService.UpdateKatastasiYpologismouMisthodosiasAsync(Model.Id, KatastasiYpologismouMisthodosias.Ysteroforisi);
            StateHasChanged();
        }

        /// <summary>
        /// Mirror of the unlock handler: sets Kleidomenos locally first, then sends it to the
        /// server.
        /// </summary>
        private async Task OnKleidomaClicked()
        {
            this.Model.Katastasi = KatastasiYpologismouMisthodosias.Kleidomenos;
            await YpologismosMisthodosiasHttpService.UpdateKatastasiYpologismouMisthodosiasAsync(Model.Id, KatastasiYpologismouMisthodosias.Kleidomenos);
            StateHasChanged();
        }
    }
}
