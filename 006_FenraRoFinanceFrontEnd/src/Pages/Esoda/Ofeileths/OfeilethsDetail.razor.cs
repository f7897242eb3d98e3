/*
 * Renders the detail page for one debtor record, used both to create a new one and to edit an
 * existing one, with the render tree built by hand in BuildRenderTree. On initialization the
 * component reads the saved open-tab ids from local storage and loads the model. A route id of 0
 * gives a new record with option defaults and the next code; any other id fetches the record by
 * id. It then builds the tabs, actions and print menus and reopens the saved tabs. Menu clicks
 * open or close extra tabs, run actions (delete, deactivate, movements) or open the print preview
 * with preset filters. Model, EditContext and the window and loading flags are shared state, and
 * every handler ends by asking for a re-render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions.FilterCriteria;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using MenuItem = FenraRo.Finance.FrontEnd.ViewModels.MenuItem;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths
{
    /// <summary>
    /// The route takes the debtor id as a long, so a non-numeric segment does not match this page,
    /// and the user must be authorized to reach it.
    /// </summary>
    [Authorize]
    [Layout(typeof(MainLayout))]
    [Route("/esoda/ofeiletes/{OfeilethsId:long}")]
    public class OfeilethsDetail : ComponentBase
    {
        #region Parameters

        /// <summary>
        /// LoadModel treats exactly 0 as a new record and fetches any other value by id, while
        /// GetFormState treats any value at or below 0 as Add.
        /// </summary>
        [Parameter]
        public long OfeilethsId { get; set; }

        /// <summary>
        /// When true, the browser title component is not rendered, and the flag is passed on to the
        /// BasicInfo form.
        /// </summary>
        [Parameter]
        public bool InModal { get; set; }

        [Parameter]
        public EventCallback<bool> CloseModal { get; set; }

        #endregion Parameters

        #region Injects

        /// <summary>
        /// Serves get-by-id, create, update, delete, next code, movements and deactivation reasons,
        /// and is also handed to PrintPreview as its print service.
        /// </summary>
        [Inject]
        private OfeiletesHttpService OfeiletesHttpSrv { get; set; } = default!;

        /// <summary>
        /// Supplies the option defaults that LoadOptionsAsync copies into a new record.
        /// </summary>
        [Inject]
        private OfeiletesDataService OfeiletesDataSrv { get; set; } = default!;

        [Inject]
        public NavigationManager NavigationManager { get; set; } = default!;

        [Inject]
        private IToaster ToasterSrv { get; set; } = default!;

        [Inject]
        private IJSRuntime JSRuntime { get; set; } = default!;

        /// <summary>
        /// Holds the comma-separated section ids of the open extra tabs under the key
        /// "OfeiletisTabs", so they reopen on the next visit.
        /// </summary>
        [Inject]
        private ILocalStorageService LocalStorageSrv { get; set; } = default!;

        /// <summary>
        /// OnDelete and OnApenergopoiisiSubmitted dereference this with the null-forgiving
        /// operator, so an ancestor must cascade a DialogFactory before those actions run.
        /// </summary>
        [CascadingParameter]
        public DialogFactory? Dialogs { get; set; }

        #endregion Injects

        #region Local Variables

        /// <summary>
        /// Starts as an empty record so BuildRenderTree can read Model.Id before loading finishes.
        /// It is replaced by LoadModel, by HandleOfeilethsResponse and after a successful save.
        /// </summary>
        private OfeilethsDto Model { get; set; } = new();

        /// <summary>
        /// OnSubmit runs this alongside EditContext validation, and only its errors are listed in
        /// ValidationErrors.
        /// </summary>
        private readonly OfeilethsDtoValidator ModelValidator = new();
        /// <summary>
        /// Stays unassigned until LoadModel creates it over Model, which is why BuildRenderTree
        /// checks it for null before rendering the tab strip.
        /// </summary>
        private EditContext EditContext = default!;

        /// <summary>
        /// The extra tabs shown after the fixed basic-info tab, in the order they were opened, so
        /// strip index n (n ≥ 1) is OpenTabs[n - 1].
        /// </summary>
        public List<OpenTab> OpenTabs { get; set; } = new();

        /// <summary>
        /// Filled only on the new-record path, where its category, tax office and document-type ids
        /// become the new model's defaults.
        /// </summary>
        private OfeilethsOptionsDto OfeilethsOptions { get; set; } = new();

        public AnimationType AnimationType { get; set; } = AnimationType.Expand;

        /// <summary>
        /// Each menu list is rebuilt by its Load method during initialization, and the tab and
        /// print handlers flip IsOpen on these same entries.
        /// </summary>
        private List<MenuItem> TabsMenu { get; set; } = new();
        private List<MenuItem> EnergeiesMenu { get; set; } = new();
        private List<MenuItem> EktyposeisMenu { get; set; } = new();

        /// <summary>
        /// The menu handlers toggle these with the null-forgiving operator when a menu header (null
        /// item) is clicked, so they must be assigned before such clicks.
        /// </summary>
        public TelerikAnimationContainer? TabsAnimationContainer { get; set; }
        public TelerikAnimationContainer? EnergeiesAnimationContainer { get; set; }
        public TelerikAnimationContainer? EktyposeisAnimationContainer { get; set; }

        /// <summary>
        /// An HTML list built by OnSubmit when validation fails and passed to BasicInfo; OnSubmit
        /// resets it to null at the start of each attempt.
        /// </summary>
        public string ValidationErrors { get; set; } = "";
        /// <summary>
        /// An HTML list of missing deactivation fields, rendered as raw markup inside the
        /// deactivation window.
        /// </summary>
        public string ApenergopoiisiValidationErrors { get; set; } = "";

        /// <summary>
        /// Loaded each time the deactivation window opens; it is the dropdown's data and the source
        /// of the description copied into Model on submit.
        /// </summary>
        public List<AitiologiaApenergopoiisisDto>? AitiologiesApenergopoiisis { get; set; }
        /// <summary>
        /// Filled from the server only when the request returns Ok; otherwise it stays empty and a
        /// new record starts with an empty code.
        /// </summary>
        private string NextKodikos { get; set; } = "";
        /// <summary>
        /// The movements shown in the movements window, each numbered through IncrementId by
        /// OnKiniseisOfeilethCliked.
        /// </summary>
        public List<KinisiOfeilethDto>? KiniseisOfeileth { get; set; }
        /// <summary>
        /// Filters handed to PrintPreview. The notice and movements print paths replace the list,
        /// and the current-charges path empties it.
        /// </summary>
        private List<FilterCriteriaDto> InitialPrintFilters { get; set; } = new();
        /// <summary>
        /// GetFormState returns only Add or Edit; the menus use it to disable entries that need a
        /// saved record.
        /// </summary>
        private enum OfeilethsFormStateEnum
        {
            ReadOnly = 1,
            Add = 2,
            Edit = 3,
        }

        /// <summary>
        /// Depends only on the route parameter and not on Model.Id. For example, a record created
        /// on a page opened with id 0 still reports Add until the parameter changes.
        /// </summary>
        private OfeilethsFormStateEnum GetFormState()
        {
            if (OfeilethsId <= 0)
                return OfeilethsFormStateEnum.Add;
            return OfeilethsFormStateEnum.Edit;
        }

        /// <summary>
        /// These flags drive window visibility and the loaders in BuildRenderTree, and each handler
        /// that changes one calls StateHasChanged.
        /// </summary>
        private bool IsApenergopoiisiModalOpen { get; set; } = false;
        private bool IsKiniseisModalOpen { get; set; } = false;
        private bool IsPrintModalOpen { get; set; } = false;
        private bool IsLoading { get; set; } = false;
        private bool IsLoadingModal { get; set; } = false;

        /// <summary>
        /// The raw stored value, e.g. "1,3" when the first and third extra tabs were open.
        /// </summary>
        public string LocalStorageTabs { get; set; } = "";
        /// <summary>
        /// Index into the tab strip, where 0 is always the basic-info tab. It is written back by
        /// the strip's ActiveTabIndexChanged callback.
        /// </summary>
        public int ActiveTabIndex { get; set; } = 0;

        private TiposEggrafou? SelectedTiposEggrafou { get; set; }
        /// <summary>
        /// Falls back to OfeiletisOikothen when no print path has chosen a document type yet.
        /// </summary>
        private TiposEggrafou TiposEggrafou => SelectedTiposEggrafou ?? TiposEggrafou.OfeiletisOikothen;

        /// <summary>
        /// When true, PrintPreview gets a null EntityId and works from InitialPrintFilters; when
        /// false, it gets Model.Id.
        /// </summary>
        private bool EktyposiHasFilters { get; set; } = false;

        #endregion Local Variables

        #region On Init, Build

        /// <summary>
        /// The order matters. LoadModel runs before the menus because LoadEnergeiesMenu reads the
        /// loaded Model, and TabsMenu must exist before the saved tabs are restored, since
        /// restoring looks each id up in it.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;
            // Renders once with the loader visible before the awaits below.
            StateHasChanged();
            var localTabs = await LocalStorageSrv.GetItemAsync<string>("OfeiletisTabs");
            LocalStorageTabs = localTabs;

            await LoadModel();

            LoadTabsMenu();
            LoadEnergeiesMenu();
            LoadEktyposeisMenu();

            // A missing or blank stored value skips restoring, so the page opens with only the
            // basic-info tab.
            if (!string.IsNullOrWhiteSpace(LocalStorageTabs))
            {
                // For "1,3", ids 1 and 3 are looked up in TabsMenu, re-added to OpenTabs in that
                // order with their menu titles, and marked open.
                var ids = LocalStorageTabs.Split(",");
                foreach (var item in ids)
                {
                    var tabItem = TabsMenu.Find(x => x.SectionId == Convert.ToInt32(item))!;
                    OpenTabs.Add(new OpenTab() { SectionId = tabItem.SectionId, Title = tabItem.Title });
                    // Marking the entry open keeps the menu in step with OpenTabs, so the next
                    // click on it closes the tab instead of adding it twice.
                    TabsMenu.Find(x => x.SectionId == Convert.ToInt32(item))!.IsOpen = true;
                }
            }

            IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Yields a new record pre-filled with option defaults and the next code, or the fetched
        /// record. A failed fetch shows an error toast and leaves Model as it was, the empty
        /// starting record on first load. The EditContext is then built over whichever Model
        /// results.
        /// </summary>
        private async Task LoadModel()
        {
            IsLoading = true;
            if (OfeilethsId == 0)
            {
                await LoadOptionsAsync();
                // The option's document-type id is converted to short only when it has a value, so
                // a missing option leaves the field null.
                Model = new OfeilethsDto()
                {
                    KatigoriaId = OfeilethsOptions.KatigoriaOfeiletiId,
                    DoyId = OfeilethsOptions.DoyId,
                    EidosAnagnoristikouEggrafouId = OfeilethsOptions.EidosAnagnoristikouEggrafouId == null ? null : (short)OfeilethsOptions.EidosAnagnoristikouEggrafouId
                };

                Model.Kodikos = NextKodikos;
            }
            else
            {
                OfeilethsDto? ofDto = await OfeiletesHttpSrv.GetByID(OfeilethsId);
                // A response counts as loaded only when it is non-null and has a positive id;
                // anything else is reported as a load error.
                if (ofDto != null && ofDto.Id > 0)
                {
                    HandleOfeilethsResponse(ofDto);
                }
                else
                {
                    ToasterSrv.Error("Σφάλμα κατά την φόρτωση των δεδομένων");
                }
            }
            IsLoading = false;
            if (Model != null)
            {
                // The EditContext wraps this exact Model instance, so the form binds to the object
                // held at this point.
                EditContext = new EditContext(Model);
            }
        }

        /// <summary>
        /// Starts both requests before awaiting either, so they run at the same time. Task.WhenAll
        /// waits for both, and the later awaits just read the finished results.
        /// </summary>
        private async Task LoadOptionsAsync()
        {
            var OptionsTask = OfeiletesDataSrv.GetOptionsAsync();
            var NextKodikosTask = OfeiletesHttpSrv.GetNextKodiko();

            await Task.WhenAll(OptionsTask, NextKodikosTask);

            OfeilethsOptions = await OptionsTask;
            var nextKodiko = await NextKodikosTask;
            // The next code is taken only on Ok; any other status leaves NextKodikos unchanged.
            if (nextKodiko.StatusCode == MethodStatusCode.Ok)
            {
                NextKodikos = nextKodiko.Entry!;
            }
        }

        /// <summary>
        /// Section ids 1–18 must match the cases in BuildRenderTree's content switch, and entries
        /// 7–18 are disabled. CloseTab finds entries by Title, so titles must stay unique.
        /// </summary>
        private void LoadTabsMenu()
        {
            TabsMenu = new List<MenuItem>
            {
                new() { SectionId= 1, Title="Οίκοθεν", IsOpen = false  },
                new() { SectionId= 2, Title="Χρηματικοί Κατάλογοι", IsOpen = false },
                new() { SectionId= 3, Title="Αποδείξεις Είσπραξης", IsOpen = false },
                new() { SectionId= 4, Title="Τριπλότυπα Βεβαίωσης", IsOpen = false },
                new() { SectionId= 5, Title="Γραμμάτια Είσπραξης", IsOpen = false },
                new() { SectionId= 6, Title="Παραστατικά Εσόδων", IsOpen = false },
                new() { SectionId= 7, Title="Διακανονισμοί", IsOpen = false, IsDisabled = true },
                new() { SectionId= 8, Title="Ταμειακές Διευκολύνσεις", IsOpen = false, IsDisabled = true },
                new() { SectionId= 9, Title="Φορολογική Ενημερότητα", IsOpen = false, IsDisabled = true },
                new() { SectionId= 10, Title="Αναγκαστικά Μέτρα Είσπραξης", IsOpen = false, IsDisabled = true },
                new() { SectionId= 11, Title="Μέλη Εταιρείας", IsOpen = false, IsDisabled = true },
                new() { SectionId= 12, Title="Στοιχεία Εταιρείας", IsOpen = false, IsDisabled = true },
                new() { SectionId= 13, Title="Δημοτική Ενημερότητα", IsOpen = false, IsDisabled = true },
                new() { SectionId= 14, Title="Προσφυγές", IsOpen = false, IsDisabled = true },
                new() { SectionId= 15, Title="Πάγιες Εντολές", IsOpen = false, IsDisabled = true },
                new() { SectionId= 16, Title="Προκαταβολές", IsOpen = false, IsDisabled = true },
                new() { SectionId= 17, Title="Ειδοποιητήρια", IsOpen = false, IsDisabled = true },
                new() { SectionId= 18, Title="Εξαιρέσεις από Μέτρα Είσπραξης", IsOpen = false, IsDisabled = true },
            };
        }

        /// <summary>
        /// Section ids come from the print enum so they match OnEktyposeisMenuItemClicked. Current
        /// charges and movements need a saved record, so they are disabled in Add state.
        /// </summary>
        private void LoadEktyposeisMenu()
        {
            EktyposeisMenu = new List<MenuItem>
            {
                new() {SectionId= (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiOles, Title="Ατομική ειδοποίηση (Όλες οι χρεώσεις)"},
                new() {SectionId= (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiBebaiomenes, Title="Ατομική ειδοποίηση (Βεβαιωμένες)" },
                new() {SectionId= (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiMhBebaiomenes, Title=" Ατομική ειδοποίηση (Μη Βεβαιωμένες)" },
                new() {SectionId= (int)EktyposeisOfeilethEnum.TrexousesXreoseis, Title="Τρέχουσες Χρεώσεις", IsDisabled=GetFormState() == OfeilethsFormStateEnum.Add },
                new() {SectionId= (int)EktyposeisOfeilethEnum.KiniseisOfeileth, Title="Κινήσεις Οφειλέτη", IsDisabled=GetFormState() == OfeilethsFormStateEnum.Add },
            };
        }

        /// <summary>
        /// Delete and movements are disabled in Add state. Deactivation is also disabled once the
        /// loaded record has a deactivation reason id. Online recalculation is always disabled. The
        /// values reflect Model at the moment this runs.
        /// </summary>
        private void LoadEnergeiesMenu()
        {
            EnergeiesMenu = new List<MenuItem>
            {
                new() { SectionId= (int)EnergeiesOfeilethEnum.Diagrafi, Title="Διαγραφή" , IsDisabled=GetFormState() == OfeilethsFormStateEnum.Add},
                new() { SectionId= (int)EnergeiesOfeilethEnum.Apenergopoiisi, Title="Απενεργοποίηση" , IsDisabled=GetFormState() == OfeilethsFormStateEnum.Add || Model.AitiologiaApenergopoihshsId.HasValue},
                new() { SectionId= (int)EnergeiesOfeilethEnum.EpanoypologismosOnlineSynalagon, Title="Επαν/σμός χρεώσεων online συναλλαγών" , IsDisabled=true},
                new() { SectionId= (int)EnergeiesOfeilethEnum.KiniseisOfeileth, Title="Κινήσεις Οφειλέτη" , IsDisabled=GetFormState() == OfeilethsFormStateEnum.Add},
            };
        }

        #endregion On Init, Build

        #region Cliked Menu Items

        /// <summary>
        /// A null item means the menu header was clicked, so only the container is toggled.
        /// Otherwise the matching entry's IsOpen flips. On close, its tab is removed and tab 0 is
        /// selected. On open, the tab is appended and selected. Either way the new tab set is saved
        /// to local storage.
        /// </summary>
        private async Task OnTabsMenuItemClicked(MenuItem? item)
        {
            if (item == null)
            {
                await TabsAnimationContainer!.ToggleAsync(); // Toggle the content of the container.
            }
            else
            {
                // If Item exists, Toggle It
                MenuItem? toggleItem = TabsMenu.Find(x => x.SectionId == item.SectionId);
                toggleItem!.IsOpen = !toggleItem!.IsOpen;

                if (!toggleItem!.IsOpen)
                {
                    var tab = OpenTabs.Find(x => x.SectionId == item.SectionId);
                    OpenTabs.Remove(tab!);
                    ActiveTabIndex = 0;
                    StateHasChanged();
                }
                else
                {
                    OpenTabs.Add(new OpenTab() { SectionId = toggleItem.SectionId, Title = toggleItem.Title });
                    // Because strip index 0 is the basic-info tab, the tab just appended sits at
                    // index OpenTabs.Count. For example, with one extra tab already open, the new
                    // one makes Count 2 and is at strip index 2.
                    ActiveTabIndex = OpenTabs.Count;
                    StateHasChanged();
                }

                // UpdateLocalStorage is async void, so this call does not wait for the write to
                // finish.
                UpdateLocalStorage();
            }
        }

        /// <summary>
        /// A null item toggles the actions container, and any other item dispatches on its section
        /// id. The handlers called here are async void, so this method returns before their awaits
        /// complete.
        /// </summary>
        private async Task OnEnergeiesMenuItemClicked(MenuItem? item)
        {
            if (item == null)
            {
                await EnergeiesAnimationContainer!.ToggleAsync();
            }
            else
            {
                switch (item.SectionId)
                {
                    case (int)EnergeiesOfeilethEnum.KiniseisOfeileth:
                        OnKiniseisOfeilethCliked();
                        break;

                    case (int)EnergeiesOfeilethEnum.EpanoypologismosOnlineSynalagon:
                        OnYpologismosOnlineXreoseonClicked();
                        break;

                    case (int)EnergeiesOfeilethEnum.Diagrafi:
                        OnDelete();
                        break;

                    case (int)EnergeiesOfeilethEnum.Apenergopoiisi:
                        OnApenergopoiisi();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only the notice parent entry (AtomikiEidopoiisi) clears isLastItem and opens or closes
        /// its own submenu while the container stays as it is. Every other click, including a null
        /// header click, toggles the container.
        /// </summary>
        private async Task OnEktyposeisMenuItemClicked(MenuItem? item)
        {
            bool isLastItem = true;
            if (item != null)
            {
                switch (item.SectionId)
                {
                    case (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiOles:
                        OnAtomikiEidopoiisiClicked(bebaiomenes: true, mhBebaiomenes: true);
                        break;

                    case (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiBebaiomenes:
                        OnAtomikiEidopoiisiClicked(bebaiomenes: true, mhBebaiomenes: false);
                        break;

                    case (int)EktyposeisOfeilethEnum.AtomikiEidopoiisiMhBebaiomenes:
                        OnAtomikiEidopoiisiClicked(bebaiomenes: false, mhBebaiomenes: true);
                        break;

                    case (int)EktyposeisOfeilethEnum.TrexousesXreoseis:
                        OnTrexousesXreoseisClicked();
                        break;

                    case (int)EktyposeisOfeilethEnum.KiniseisOfeileth:
                        // Creates a criteria object, takes its debtor-id filter, and sets it to
                        // this record's id, so movements print for this debtor only.
                        var ofeilethsFilter = new OfeiletesCriteria().OfeilethsId;
                        ofeilethsFilter.Value = Model.Id;
                        InitialPrintFilters = new List<FilterCriteriaDto>()
                        {
                            ofeilethsFilter
                        };
                        // HasFilters true makes PrintPreview receive a null EntityId and rely on
                        // the single debtor filter.
                        SelectedTiposEggrafou = TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi;
                        EktyposiHasFilters = true;
                        IsPrintModalOpen = true;
                        StateHasChanged();
                        break;

                    case (int)EktyposeisOfeilethEnum.AtomikiEidopoiisi:
                        // Flips the parent entry's own IsOpen to show or hide its three notice
                        // variants.
                        item.IsOpen = !item.IsOpen;
                        isLastItem = false;
                        break;

                    default:
                        break;
                }
            }

            if (isLastItem)
            {
                await EktyposeisAnimationContainer!.ToggleAsync();
            }

            StateHasChanged();
        }

        /// <summary>
        /// Opens the individual notice print with filters for this one debtor. The three menu
        /// variants differ only in the flags: all charges pass (true, true), confirmed only (true,
        /// false), unconfirmed only (false, true). The date is today, overdue-only is off, the
        /// surcharge is on, and both amount thresholds are 0.01.
        /// </summary>
        private void OnAtomikiEidopoiisiClicked(bool bebaiomenes, bool mhBebaiomenes)
        {
            Console.WriteLine("OnAtomikiEidopoiisiClicked");
            // Each `Property = { Value = ... }` is a nested object initializer, so it sets Value
            // on the filter instance the criteria already holds rather than replacing it.
            var criteria = new OfeiletesCriteria()
            {
                EidopoiisiShowBebaiomenes = { Value = bebaiomenes },
                EidopoiisiHmEktiposis = { Value = DateTime.Today },
                IdsOfeileton = { Value = Model.Id.ToString() },
                EidopoiisiShowOnlyLixiprothesmes = { Value = false },
                EidopoiisiMeProsafksisi = { Value = true },
                EidopoiisiShowMhBebaiomenes = { Value = mhBebaiomenes },
                EidopoiisiPosoOfeilisApo = { Value = 0.01m },
                EidopoiisiSinolikoPosoApo = { Value = 0.01m }
            };

            // The list holds those same filter instances, so the values set above are what
            // PrintPreview receives.
            InitialPrintFilters = new List<FilterCriteriaDto>()
            {
                 criteria.EidopoiisiShowBebaiomenes
                ,criteria.EidopoiisiHmEktiposis
                ,criteria.IdsOfeileton
                ,criteria.EidopoiisiShowOnlyLixiprothesmes
                ,criteria.EidopoiisiMeProsafksisi
                ,criteria.EidopoiisiShowMhBebaiomenes
                ,criteria.EidopoiisiPosoOfeilisApo
                ,criteria.EidopoiisiSinolikoPosoApo
            };

            EktyposiHasFilters = true;

            // Writes the filter names to the console as a comma-joined line.
            Console.WriteLine(string.Join(",", InitialPrintFilters.Select(x => x.Name)));

            SelectedTiposEggrafou = TiposEggrafou.AtokimikiEidopoiisiOfeileth;
            IsPrintModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Prints current charges by entity id, with no filters, so EntityId becomes Model.Id.
        /// </summary>
        private void OnTrexousesXreoseisClicked()
        {
            EktyposiHasFilters = false;
            InitialPrintFilters = new();
            SelectedTiposEggrafou = TiposEggrafou.OfeiletisOikothen;
            IsPrintModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Fetches this debtor's movements and opens the movements window only on an Ok response;
        /// other statuses show an error toast instead.
        /// </summary>
        private async void OnKiniseisOfeilethCliked()
        {
            IsLoading = true;
            StateHasChanged();

            if (Model.Id == 0)
            {
                ToasterSrv.Info("Μη έγκυρο αναγνωριστικό Οφειλέτη");
                return;
            }

            var response = await OfeiletesHttpSrv.GetKiniseisOfeileth(Model.Id);
            if (response.StatusCode != MethodStatusCode.Ok)
            {
                ToasterSrv.Error("Αδυναμία λήψης των κινήσεων του οφειλέτη");
            }
            else
            {
                KiniseisOfeileth = response.Entries;
                // Numbers the entries 1..n in the order returned; for example, three movements get
                // IncrementId 1, 2 and 3.
                if (KiniseisOfeileth.Any())
                {
                    int inc = 1;
                    foreach (var item in KiniseisOfeileth)
                    {
                        item.IncrementId = inc;
                        inc++;
                    }
                }

                IsKiniseisModalOpen = true;
            }

            IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Asks the server to start the online-charge recalculation for this debtor. A non-Ok
        /// status returns without any message, and only Ok shows the success toast.
        /// </summary>
        private async void OnYpologismosOnlineXreoseonClicked()
        {
            if (Model.Id == 0)
            {
                ToasterSrv.Info("Μη έγκυρο αναγνωριστικό Οφειλέτη");
                return;
            }

            var response = await OfeiletesHttpSrv.YpologismosOnlineXreoseonAsync(Model.Id);
            if (response.StatusCode != MethodStatusCode.Ok)
            {
                return;
            }

            ToasterSrv.Success("Ο υπολογισμός ξεκίνησε επιτυχώς!");
        }

        /// <summary>
        /// Called by a tab's close button. The tab and its menu entry are both found by title, the
        /// entry is marked closed, tab 0 is selected, and the remaining tab set is saved.
        /// </summary>
        protected void CloseTab(string tabTitle)
        {
            var item = OpenTabs.Find(x => x.Title == tabTitle)!;
            MenuItem? toggleItem = TabsMenu.Find(x => x.Title == tabTitle)!;
            toggleItem!.IsOpen = false;

            OpenTabs.Remove(item);
            ActiveTabIndex = 0;
            StateHasChanged();

            UpdateLocalStorage();
        }

        #endregion Cliked Menu Items

        #region On Submit Agents

        /// <summary>
        /// Calls EditContext.Validate before the await so field messages show, then runs the model
        /// validator. It saves only if both pass. The EditContext check in the condition runs
        /// validation a second time. A failed check lists only the validator's errors.
        /// </summary>
        private async Task OnSubmit()
        {
            IsLoading = true;
            // Clears the previous error list so a successful save shows none.
            ValidationErrors = null;
            EditContext.Validate();
            var validationResult = await ModelValidator.ValidateAsync(Model);
            StateHasChanged();
            if (validationResult.IsValid && EditContext.Validate())
            {
                OfeilethsDtoResponse? response = null;

                string message = "";

                // A model id of 0 means a debtor not saved yet, so this is a create; any other id
                // is an update. On success the returned Dto replaces Model, so server-assigned
                // values such as Id appear in the form and the next save updates that debtor.
                if (Model.Id == 0)
                {
                    CreateOrUpdateOfeilethsRequest request = new CreateOrUpdateOfeilethsRequest { OfeilethsDto = Model };
                    response = await OfeiletesHttpSrv.Create(request);
                    message = "Η δημιουργία οφειλέτη ολοκληρώθηκε";
                }
                else
                {
                    CreateOrUpdateOfeilethsRequest request = new CreateOrUpdateOfeilethsRequest { OfeilethsDto = Model };
                    response = await OfeiletesHttpSrv.Update(request);
                    message = "Η ενημέρωση οφειλέτη ολοκληρώθηκε";
                }

                // A null response or null Dto leaves Model unchanged and shows no toast.
                if (response != null && response.Dto != null)
                {
                    Model = response.Dto;
                    ToasterSrv.Success(message);
                }
            }
            else
            {
                // Two errors "A" and "B" give "<ul><li>A</li><li>B</li></ul>", which BasicInfo
                // receives through ValidationErrors.
                ValidationErrors = "<ul>";
                foreach (var error in validationResult.Errors)
                {
                    ValidationErrors += "<li>" + error.ErrorMessage + "</li>";
                }
                ValidationErrors += "</ul>";
                ToasterSrv.Error("Συμπληρώστε όλα τα υποχρεωτικά πεδία στη φόρμα");
            }

            IsLoading = false;

            StateHasChanged();
        }

        /// <summary>
        /// Requires a saved record and a confirmation naming it. On Ok it goes back to the debtor
        /// list; otherwise it shows the server's message.
        /// </summary>
        private async void OnDelete()
        {
            if (Model.Id == 0)
            {
                ToasterSrv.Info("Μη έγκυρο αναγνωριστικό Οφειλέτη");
                return;
            }

            bool confirmed = await Dialogs!.ConfirmAsync("Ο οφειλέτης " + Model.Eponymia + " πρόκειται να διαγραφεί. Είστε σίγουροι;",
                                                      "Διαγραφή");

            if (confirmed)
            {
                OfeilethsDtoResponse response = await OfeiletesHttpSrv.Delete(Model.Id);
                if (response.StatusCode == MethodStatusCode.Ok)
                {
                    ToasterSrv.Info("Η διαγραφή ολοκληρώθηκε!");
                    // The false argument keeps this a client-side navigation instead of a full
                    // page reload.
                    NavigationManager.NavigateTo("/esoda/ofeiletes", false);
                }
                else
                {
                    ToasterSrv.Error(response.Message);
                }
            }
        }

        /// <summary>
        /// Shows the window with its own loader right away, then loads the reasons. A null result
        /// closes the window again.
        /// </summary>
        private async void OnApenergopoiisi()
        {
            IsApenergopoiisiModalOpen = true;
            IsLoadingModal = true;
            StateHasChanged();

            var aitiologies = await OfeiletesHttpSrv.GetAitiologiesApenergopoiisis();
            if (aitiologies != null)
            {
                AitiologiesApenergopoiisis = aitiologies.ToList();
            }
            else
            {
                IsApenergopoiisiModalOpen = false;
            }

            IsLoadingModal = false;
            StateHasChanged();
        }

        /// <summary>
        /// Asks for confirmation first, then checks that both a reason and a date are set. If they
        /// are, it copies the reason's description into Model, closes the window, and saves the
        /// whole record through OnSubmit. Otherwise it lists the missing fields inside the window.
        /// </summary>
        private async void OnApenergopoiisiSubmitted()
        {
            bool confirmed = await Dialogs!.ConfirmAsync("Ο οφειλέτης " + Model.Eponymia + " πρόκειται να απενεργοποιηθεί. Είστε σίγουροι;",
                                                       "Απενεργοποίηση");

            if (!confirmed)
            {
                return;
            }

            ApenergopoiisiValidationErrors = null!;
            StateHasChanged();

            if (Model.AitiologiaApenergopoihshsId != null && Model.HmeromhniaApenergopoihshs != null)
            {
                // The id was chosen from the dropdown whose data is this list, so a match is
                // expected here.
                Model.AitiologiaApenergopoihshsPerigrafi = AitiologiesApenergopoiisis!.FirstOrDefault(x => x.Id == Model.AitiologiaApenergopoihshsId)!.Perigrafi;
                IsApenergopoiisiModalOpen = false;
                await OnSubmit();
            }
            else
            {
                // For example, with both fields missing the window shows a two-item list, one item
                // per empty required field.
                ApenergopoiisiValidationErrors = "<ul>";
                if (Model.AitiologiaApenergopoihshsId == null)
                {
                    ApenergopoiisiValidationErrors += "<li>Το πεδίο Αιτιολογία Απενεργοποίησης είναι απαραίτητο.</li>";
                }
                if (Model.HmeromhniaApenergopoihshs == null)
                {
                    ApenergopoiisiValidationErrors += "<li>Το πεδίο Ημ. Απενεργοποίησης είναι απαραίτητο.</li>";
                }

                ApenergopoiisiValidationErrors += "</ul>";
                StateHasChanged();
            }
        }

        /// <summary>
        /// Clears the reason id, description and date chosen in the window, so an abandoned
        /// deactivation is not sent with a later save.
        /// </summary>
        private void OnApenergopoiisiCancelled()
        {
            IsApenergopoiisiModalOpen = false;
            Model.AitiologiaApenergopoihshsId = null;
            Model.AitiologiaApenergopoihshsPerigrafi = null;
            Model.HmeromhniaApenergopoihshs = null;
            StateHasChanged();
        }

        #endregion On Submit Agents

        #region Local Storage
        /// <summary>
        /// Writes the open section ids in tab order. For example, tabs 1 and 3 build "1,3," and are
        /// stored as "1,3". No open tabs store an empty string, which the next load skips.
        /// </summary>
        public async void UpdateLocalStorage()
        {
            string tabs = "";
            foreach (OpenTab item in OpenTabs)
            {
                tabs += item.SectionId.ToString() + ",";
            }

            await LocalStorageSrv.SetItemAsync("OfeiletisTabs", tabs.TrimEnd(','));
        }

        /// <summary>
        /// Removes the stored key, so the next load restores no extra tabs.
        /// </summary>
        public async void ClearLocalStorage()
        {
            await LocalStorageSrv.RemoveItemAsync("OfeiletisTabs");
        }
        #endregion Local Storage

        #region Http Stuff

        /// <summary>
        /// In Add state, a response with a positive id moves the browser to that record's own
        /// route. Model is replaced either way, and the page re-renders.
        /// </summary>
        private void HandleOfeilethsResponse(OfeilethsDto ofeilDto)
        {
            if (GetFormState() == OfeilethsFormStateEnum.Add)
            {
                if ((ofeilDto?.Id ?? 0) > 0)
                {
                    NavigationManager.NavigateTo($"/esoda/ofeiletes/{ofeilDto.Id}", false);
                }
            }

            Model = ofeilDto;
            StateHasChanged();
        }

        #endregion Http Stuff

        #region Render

        /// <summary>
        /// Blazor matches render-tree nodes across renders by these sequence numbers, so each call
        /// site keeps its own constant number. The page title is "create" text for id 0, otherwise
        /// e.g. "[42] " followed by the name.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string pageTitle = "";
            if (Model.Id == 0)
            {
                pageTitle = "Δημιουργία Οφειλέτη";
            }
            else
            {
                pageTitle = $"[{Model.Id}] {Model?.Eponymia}";
            }

            // A page shown inside a modal leaves the browser title unchanged.
            if (!InModal)
            {
                builder.OpenComponent<Microsoft.AspNetCore.Components.Web.Extensions.Head.Title>(0);
                builder.AddComponentParameter(1, "value", pageTitle);
                builder.CloseComponent();
            }

            builder.OpenComponent<PageHeader>(2);
            builder.AddComponentParameter(3, "Header", pageTitle);
            builder.CloseComponent();
            builder.AddMarkupContent(4, "\r\n");

            builder.OpenComponent<EgLoader>(5);
            builder.AddComponentParameter(6, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\r\n\r\n");

            // The action bar receives the three menus and their handlers, each wrapped as
            // Func<MenuItem, Task>.
            builder.OpenComponent<EgDetailActionBar>(8);
            builder.AddComponentParameter(9, "EnergeiesMenu", EnergeiesMenu);
            builder.AddComponentParameter(10, "OnEnergeiesMenuItemClicked", new Func<MenuItem, Task>(OnEnergeiesMenuItemClicked));
            builder.AddComponentParameter(11, "EktyposeisMenu", EktyposeisMenu);
            builder.AddComponentParameter(12, "OnEktyposeisMenuItemClicked", new Func<MenuItem, Task>(OnEktyposeisMenuItemClicked));
            builder.AddComponentParameter(13, "TabsMenu", TabsMenu);
            builder.AddComponentParameter(14, "OnTabsMenuItemClicked", new Func<MenuItem, Task>(OnTabsMenuItemClicked));
            builder.CloseComponent();
            builder.AddMarkupContent(15, "\r\n\r\n");

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "card-body p-0 m-0");
            // The tab strip appears only once LoadModel has created the EditContext, so the form
            // never renders without one.
            if (Model != null && EditContext != null)
            {
                builder.OpenComponent<TelerikTabStrip>(20);
                builder.AddComponentParameter(21, "ActiveTabIndex", ActiveTabIndex);
                // Writing the selected index back keeps the user's tab choice across re-renders
                // triggered by other state changes.
                builder.AddComponentParameter(22, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => { ActiveTabIndex = value; }));
                builder.AddAttribute(23, "ChildContent", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<TabStripTab>(24);
                    tabs.AddComponentParameter(25, "Title", "Στοιχεία Οφειλέτη");
                    tabs.AddAttribute(26, "ChildContent", (RenderFragment)(basicTab =>
                    {
                        basicTab.OpenComponent<BasicInfo>(27);
                        basicTab.AddComponentParameter(28, "Model", Model);
                        basicTab.AddComponentParameter(29, "OfeilethsId", Model.Id);
                        basicTab.AddComponentParameter(30, "EditContext", EditContext);
                        basicTab.AddComponentParameter(31, "InModal", InModal);
                        basicTab.AddComponentParameter(32, "ValidationErrors", ValidationErrors);
                        basicTab.AddComponentParameter(33, "OnSubmit", EventCallback.Factory.Create(this, OnSubmit));
                        basicTab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    // A foreach variable is new on each iteration, so each header's close lambda
                    // and content switch see their own tab.
                    foreach (var tab in OpenTabs)
                    {
                        tabs.OpenComponent<TabStripTab>(34);
                        tabs.AddAttribute(35, "HeaderTemplate", (RenderFragment)(header =>
                        {
                            header.OpenElement(36, "div");
                            header.AddAttribute(37, "class", "d-flex mt-1");
                            header.OpenElement(38, "span");
                            header.AddAttribute(39, "class", "mr-1");
                            header.AddContent(40, tab.Title);
                            header.CloseElement();
                            header.AddMarkupContent(41, "\r\n                                ");
                            header.OpenElement(42, "a");
                            header.AddAttribute(43, "class", "px-1 mb-0");
                            header.AddAttribute(44, "aria-label", "Close");
                            header.AddAttribute(45, "type", "button");
                            // Stops the close click from bubbling to the tab header, so closing
                            // does not also select the tab being removed.
                            header.AddEventStopPropagationAttribute(46, "onclick", true);
                            // The title passed to CloseTab is read from TabsMenu by section id,
                            // the same title CloseTab then searches for.
                            header.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CloseTab(TabsMenu.Find(x => x.SectionId == tab.SectionId)!.Title)));
                            header.AddMarkupContent(48, "<i class=\"fa-solid fa-xmark\"></i>");
                            header.CloseElement();
                            header.CloseElement();
                        }));
                        tabs.AddAttribute(49, "Content", (RenderFragment)(content =>
                        {
                            // Cases follow TabsMenu's section ids. Section 2 receives the whole
                            // Model, 1 and 3–6 receive the route id, and 7–18 receive no
                            // parameters.
                            switch (tab.SectionId)
                            {
                                case 1:
                                    content.OpenComponent<OikothenOfeileti>(50);
                                    content.AddComponentParameter(51, "OfeilethsId", OfeilethsId);
                                    content.CloseComponent();
                                    break;

                                case 2:
                                    content.OpenComponent<XrimatikoiKatalogoiOfeileth>(52);
                                    content.AddComponentParameter(53, "Ofeileths", Model);
                                    content.CloseComponent();
                                    break;

                                case 3:
                                    content.OpenComponent<ApodeixeisOfeileti>(54);
                                    content.AddComponentParameter(55, "OfeilethsId", OfeilethsId);
                                    content.CloseComponent();
                                    break;

                                case 4:
                                    content.OpenComponent<TriplotitaVevaiosis>(56);
                                    content.AddComponentParameter(57, "OfeilethsId", OfeilethsId);
                                    content.CloseComponent();
                                    break;

                                case 5:
                                    content.OpenComponent<GrammatiaEispraxis>(58);
                                    content.AddComponentParameter(59, "OfeilethsId", OfeilethsId);
                                    content.CloseComponent();
                                    break;

                                case 6:
                                    content.OpenComponent<ParastatikaEsodon>(60);
                                    content.AddComponentParameter(61, "OfeilethsId", OfeilethsId);
                                    content.CloseComponent();
                                    break;

                                case 7:
                                    content.OpenComponent<Diakanonismoi>(62);
                                    content.CloseComponent();
                                    break;

                                case 8:
                                    content.OpenComponent<TameiakesDieukolinseis>(63);
                                    content.CloseComponent();
                                    break;

                                case 9:
                                    content.OpenComponent<ForologikiEnimerotita>(64);
                                    content.CloseComponent();
                                    break;

                                case 10:
                                    content.OpenComponent<AnagkastikaMetraEispraksis>(65);
                                    content.CloseComponent();
                                    break;

                                case 11:
                                    content.OpenComponent<MeliEtairias>(66);
                                    content.CloseComponent();
                                    break;

                                case 12:
                                    content.OpenComponent<StoixeiaEtairias>(67);
                                    content.CloseComponent();
                                    break;

                                case 13:
                                    content.OpenComponent<DimotikiEnimerotita>(68);
                                    content.CloseComponent();
                                    break;

                                case 14:
                                    content.OpenComponent<Prosfiges>(69);
                                    content.CloseComponent();
                                    break;

                                case 15:
                                    content.OpenComponent<PagiesEntoles>(70);
                                    content.CloseComponent();
                                    break;

                                case 16:
                                    content.OpenComponent<Prokatavoles>(71);
                                    content.CloseComponent();
                                    break;

                                case 17:
                                    content.OpenComponent<Eidopoiitiria>(72);
                                    content.CloseComponent();
                                    break;

                                case 18:
                                    content.OpenComponent<EksereseisMetraEispraxis>(73);
                                    content.CloseComponent();
                                    break;

                                default:
                                    break;
                            }
                        }));
                        tabs.CloseComponent();
                    }
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(74, "\r\n\r\n");

            // The deactivation window. Its dropdown and date picker write straight into Model's
            // deactivation fields, which OnApenergopoiisiSubmitted checks and
            // OnApenergopoiisiCancelled clears.
            builder.OpenComponent<TelerikWindow>(75);
            builder.AddComponentParameter(76, "Modal", true);
            builder.AddComponentParameter(77, "Visible", IsApenergopoiisiModalOpen);
            builder.AddComponentParameter(78, "Width", "50vw");
            builder.AddComponentParameter(79, "Draggable", false);
            builder.AddAttribute(80, "WindowTitle", (RenderFragment)(windowTitle =>
            {
                windowTitle.AddMarkupContent(81, "<strong>Απενεργοποίηση Οφειλέτη</strong>");
            }));
            builder.AddAttribute(82, "WindowContent", (RenderFragment)(windowContent =>
            {
                windowContent.OpenElement(83, "form");
                windowContent.AddAttribute(84, "class", "form");
                windowContent.OpenElement(85, "div");
                windowContent.AddAttribute(86, "class", "row");

                windowContent.OpenElement(87, "div");
                windowContent.AddAttribute(88, "class", "form-group col-12 col-md-8");
                windowContent.AddMarkupContent(89, "<label>Αιτιολογία Απενεργοποίησης*</label>\r\n                    ");
                // Virtual scrolling loads 20 rows at a time, with a 30-pixel row height.
                windowContent.OpenComponent<TelerikDropDownList<AitiologiaApenergopoiisisDto, int?>>(90);
                windowContent.AddComponentParameter(91, "Class", "w-100");
                windowContent.AddComponentParameter(92, "Data", AitiologiesApenergopoiisis);
                windowContent.AddComponentParameter(93, "TextField", "Perigrafi");
                windowContent.AddComponentParameter(94, "ValueField", "Id");
                windowContent.AddComponentParameter(95, "Filterable", true);
                windowContent.AddComponentParameter(96, "FilterOperator", StringFilterOperator.Contains);
                windowContent.AddComponentParameter(97, "ScrollMode", DropDownScrollMode.Virtual);
                windowContent.AddComponentParameter(98, "PageSize", 20);
                windowContent.AddComponentParameter(99, "ItemHeight", 30m);
                windowContent.AddComponentParameter(100, "Value", Model.AitiologiaApenergopoihshsId);
                windowContent.AddComponentParameter(101, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { Model.AitiologiaApenergopoihshsId = value; }));
                // ValueExpression tells the component which model property it edits, alongside the
                // Value and ValueChanged pair.
                windowContent.AddComponentParameter(102, "ValueExpression", (Expression<Func<int?>>)(() => Model.AitiologiaApenergopoihshsId));
                windowContent.AddComponentParameter(103, "DropDownListSettings", (RenderFragment)(settings =>
                {
                    settings.OpenComponent<DropDownListPopupSettings>(104);
                    settings.AddComponentParameter(105, "Height", "300px");
                    settings.CloseComponent();
                }));
                windowContent.CloseComponent();
                windowContent.CloseElement();
                windowContent.AddMarkupContent(106, "\r\n                ");

                windowContent.OpenElement(107, "div");
                windowContent.AddAttribute(108, "class", "form-group col-12 col-md-4");
                windowContent.AddMarkupContent(109, "<label>Ημ. Απενεργοποίησης*</label>\r\n                    ");
                windowContent.OpenComponent<TelerikDatePicker<DateTime?>>(110);
                windowContent.AddComponentParameter(111, "Format", "dd/MM/yyyy");
                windowContent.AddComponentParameter(112, "Value", Model.HmeromhniaApenergopoihshs);
                windowContent.AddComponentParameter(113, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { Model.HmeromhniaApenergopoihshs = value; }));
                windowContent.AddComponentParameter(114, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.HmeromhniaApenergopoihshs));
                windowContent.CloseComponent();
                windowContent.CloseElement();
                windowContent.AddMarkupContent(115, "\r\n                ");

                windowContent.OpenElement(116, "div");
                windowContent.AddAttribute(117, "class", "form-group col-12");
                windowContent.AddMarkupContent(118, "<label>Σχόλια Απενεργοποίησης</label>\r\n                    ");
                windowContent.OpenElement(119, "textarea");
                windowContent.AddAttribute(120, "name", "SxoliaApenergopoihshs");
                windowContent.AddAttribute(121, "class", "form-control");
                windowContent.AddAttribute(122, "rows", "4");
                windowContent.AddAttribute(123, "cols", "10");
                windowContent.AddAttribute(124, "value", BindConverter.FormatValue(Model.SxoliaApenergopoihshs));
                // The binder writes the textarea text into Model on the change event.
                // SetUpdatesAttributeName marks "value" as changed by the element itself, matching
                // what @bind generates.
                windowContent.AddAttribute(169, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.SxoliaApenergopoihshs = value, Model.SxoliaApenergopoihshs));
                windowContent.SetUpdatesAttributeName("value");
                windowContent.CloseElement();
                windowContent.CloseElement();
                windowContent.CloseElement();

                // The error list is HTML built in OnApenergopoiisiSubmitted and is inserted as raw
                // markup.
                if (!string.IsNullOrWhiteSpace(ApenergopoiisiValidationErrors))
                {
                    windowContent.OpenElement(125, "div");
                    windowContent.AddAttribute(126, "class", "form-msgs mt-2 px-2");
                    windowContent.AddContent(127, (MarkupString)ApenergopoiisiValidationErrors);
                    windowContent.CloseElement();
                }

                windowContent.OpenElement(128, "div");
                windowContent.AddAttribute(129, "class", "d-flex flex-wrap align-items-center mt-2 gap-2");
                windowContent.OpenElement(130, "button");
                windowContent.AddAttribute(131, "class", "btn btn-primary btn-sm m-0 mr-1");
                windowContent.AddAttribute(132, "type", "button");
                windowContent.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnApenergopoiisiSubmitted()));
                windowContent.AddMarkupContent(134, "<i class=\"fa-regular fa-floppy-disk fa-fw\"></i> Απενεργοποίηση\r\n                ");
                windowContent.CloseElement();
                windowContent.AddMarkupContent(135, "\r\n                ");
                windowContent.OpenElement(136, "button");
                windowContent.AddAttribute(137, "class", "btn btn-warning btn-sm mb-0");
                windowContent.AddAttribute(138, "type", "button");
                windowContent.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnApenergopoiisiCancelled()));
                windowContent.AddMarkupContent(140, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο\r\n                ");
                windowContent.CloseElement();
                windowContent.CloseElement();
                windowContent.CloseElement();
            }));
            // The window's own close action runs the same cancel logic as the close button,
            // clearing the chosen fields.
            builder.AddAttribute(141, "WindowActions", (RenderFragment)(windowActions =>
            {
                windowActions.OpenComponent<WindowAction>(142);
                windowActions.AddComponentParameter(143, "Name", "Close");
                windowActions.AddComponentParameter(144, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnApenergopoiisiCancelled()));
                windowActions.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(145, "\r\n\r\n");

            // The movements window. Both the child's CloseModal callback and the window's close
            // action clear IsKiniseisModalOpen.
            builder.OpenComponent<TelerikWindow>(146);
            builder.AddComponentParameter(147, "Modal", true);
            builder.AddComponentParameter(148, "Visible", IsKiniseisModalOpen);
            builder.AddComponentParameter(149, "Width", "80vw");
            builder.AddComponentParameter(150, "Draggable", false);
            builder.AddAttribute(151, "WindowTitle", (RenderFragment)(windowTitle =>
            {
                windowTitle.AddMarkupContent(152, "<strong>Κινήσεις Οφειλέτη</strong>");
            }));
            builder.AddAttribute(153, "WindowContent", (RenderFragment)(windowContent =>
            {
                windowContent.OpenComponent<KiniseisOfeileti>(154);
                windowContent.AddComponentParameter(155, "KiniseisOfeileth", KiniseisOfeileth);
                windowContent.AddComponentParameter(156, "OfeilethsId", Model.Id);
                windowContent.AddComponentParameter(157, "CloseModal", EventCallback.Factory.Create<bool>(this, () =>
                {
                    IsKiniseisModalOpen = false;
                    StateHasChanged();
                }));
                windowContent.CloseComponent();
            }));
            builder.AddAttribute(158, "WindowActions", (RenderFragment)(windowActions =>
            {
                windowActions.OpenComponent<WindowAction>(159);
                windowActions.AddComponentParameter(160, "Name", "Close");
                windowActions.AddComponentParameter(161, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    IsKiniseisModalOpen = false;
                    StateHasChanged();
                }));
                windowActions.CloseComponent();
            }));
            builder.CloseComponent();

            // PrintPreview exists only while the flag is set, so each opening builds a fresh
            // instance with the current document type and filters.
            if (IsPrintModalOpen)
            {
                builder.OpenComponent<PrintPreview>(162);
                builder.AddComponentParameter(163, "EntityId", EktyposiHasFilters ? null : Model.Id);
                builder.AddComponentParameter(164, "PrintHttpService", OfeiletesHttpSrv);
                builder.AddComponentParameter(165, "TyposEggrafouId", TiposEggrafou);
                builder.AddComponentParameter(166, "InitialFilters", InitialPrintFilters);
                builder.AddComponentParameter(167, "HasFilters", EktyposiHasFilters);
                builder.AddComponentParameter(168, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
                {
                    IsPrintModalOpen = false;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
        }

        #endregion Render
    }
}
