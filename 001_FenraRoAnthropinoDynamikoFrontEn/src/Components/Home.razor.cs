/*
 * Renders the root route's home page for an authorized user, choosing between a kiosk layout and a
 * full dashboard based on the app state service's UserLayout. OnInitializedAsync subscribes
 * OnUserChanged to the app state service's OnAppUserChange event and runs it once, so the cached
 * profile, supervised positions and units are filled before later renders read them.
 * BuildRenderTree reads only those cached fields plus the kiosk user. The replacement-declaration
 * modal is opened and closed through a boolean flag. A save inside it triggers ReloadProfileInfo,
 * which pushes a fresh profile back into the app state service. Dispose removes the event
 * subscription.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Home;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/")]
    public class Home : ComponentBase, IDisposable
    {
        [Inject]
        private IProsopikoAppStateService _appStateService { get; set; } = null!;
        [Inject]
        private IUserProfileHttpService _userProfileHttpService { get; set; } = null!;
        [Inject] 
        private IJSRuntime _jsRuntime { get; set; } = null!;
        [Inject]
        private ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; } = null!;
        [CascadingParameter]
        public AppMediaQueriesManager AppMediaQueriesManager { get; set; } = null!;
        /// <summary>
        /// The property pattern is false when the service is null or its UserLayout is anything
        /// other than KioskLayout, so every non-kiosk layout gets the full dashboard.
        /// </summary>
        private bool IsKioskMode => _appStateService is { UserLayout: UserLayout.KioskLayout };
        /// <summary>
        /// Both conditions must hold: the supervisor check on the profile and a present
        /// ErgazomenosId, because the units request in OnUserChanged and the absence-percentage
        /// section both need that id.
        /// </summary>
        private bool ShowProistamenosUI => UserProfile.IsProistamenosKapou() && UserProfile!.ErgazomenosId.HasValue;
        
        /// <summary>
        /// Holds the selected tab of the absence-percentage strip. It is written back through
        /// ActiveTabIndexChanged, so re-renders triggered by other state changes keep the user on
        /// the same tab instead of resetting to the first.
        /// </summary>
        private int ActivePosostaParousionTabIndex {get; set;} = 0;
        private bool IsDilosiAnaplirosisModalOpen { get; set; }
        /// <summary>
        /// Null until OnUserChanged copies the profile from the app state service. BuildRenderTree
        /// treats null as still loading and shows the loader instead of the profile cards.
        /// </summary>
        private UIOrganogrammaUserProfileInfoDto? UserProfile { get; set; }
        /// <summary>
        /// Subset of today's positions where the user is Proistamenou or Epoptis. It is handed to
        /// the replacement-declaration modal as its Theseis parameter.
        /// </summary>
        private List<ThesiErgazomenouDto>? TheseisPouEinaiProistamenosOrEpoptis { get; set; }
        /// <summary>
        /// Starts as an empty list, so a render before the units request finishes sees a count of 0
        /// and takes the tab-strip branch with no tabs.
        /// </summary>
        private List<MonadaBaseDto> MonadesProistamenouGiaProvoliApousion { get; set; } = new List<MonadaBaseDto>();

        /// <summary>
        /// Subscribes before the first load so later user changes are not missed, then awaits the
        /// first load directly because subscribing alone does not run the handler.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _appStateService.OnAppUserChange += OnUserChanged;
            await OnUserChanged();
            
            // Awaited only after the profile has been loaded, so a slow or failing JavaScript call
            // does not delay filling the page's data.
            await _jsRuntime.InvokeVoidAsync("taldevelBlazor.requestNotificationsPermission");
        }

        /// <summary>
        /// Rebuilds all page state from the app state service and then forces a render. It runs
        /// both at initialization and on every OnAppUserChange notification.
        /// </summary>
        private async Task OnUserChanged()
        {
            UserProfile = _appStateService.UserProfile;
            
            // The filter runs only when today's position list exists and has at least one entry.
            // Otherwise the previous value of TheseisPouEinaiProistamenosOrEpoptis is left as it
            // is.
            if (UserProfile?.TheseisDtosTopothetimenosSimera?.Any() == true) 
                TheseisPouEinaiProistamenosOrEpoptis = UserProfile.TheseisDtosTopothetimenosSimera
                    .Where(t=>t.Proistamenou || t.Epoptis).ToList();
            
            // Requests the units for the supervisor absence view using today's date.
            // MonadesProistamenouGiaProvoliApousion keeps its previous contents when
            // ShowProistamenosUI is false.
            if (ShowProistamenosUI && UserProfile?.ErgazomenosId != null)
            {
                MonadesProistamenouGiaProvoliApousion = await 
                    _ergazomenosHttpService.GetMonadesProistamenouGiaProvoliApousion(new ErgazomenosWithDateRequest()
                    {
                        ErgazomenosId = UserProfile.ErgazomenosId!.Value,
                        ImerominiaPouAfora = DateTime.Today
                    });
            }
            
            
            // Needed because this method also runs from an event raised outside the component's
            // own lifecycle, where Blazor does not re-render automatically.
            StateHasChanged();
        }

        
        /// <summary>
        /// Only sets the flag. The next render adds the Modal component, because BuildRenderTree
        /// checks IsDilosiAnaplirosisModalOpen.
        /// </summary>
        private void OnDilosiAnaplirosisClicked()
        {
            IsDilosiAnaplirosisModalOpen = true;
        }
        
        /// <summary>
        /// Wired to the modal's ModalClosed callback. Clearing the flag removes the modal from the
        /// render tree on the next render.
        /// </summary>
        private void OnModalAnapliroseisClosed()
        {
            IsDilosiAnaplirosisModalOpen = false;
        }
        
        /// <summary>
        /// Called when the modal reports SaveCompleted. It fetches a fresh profile and hands it to
        /// the app state service. This page's own fields are refreshed only through OnUserChanged,
        /// which runs when that service raises OnAppUserChange.
        /// </summary>
        private async Task ReloadProfileInfo()
        {
            var new_UserProfile = await _userProfileHttpService.GetUserProfileInfo();
            _appStateService.SetUser(new_UserProfile);
        }

        /// <summary>
        /// Unsubscribing stops the long-lived app state service from holding a reference to this
        /// component and invoking OnUserChanged after the page is gone.
        /// </summary>
        public void Dispose()
        {
            _appStateService.OnAppUserChange -= OnUserChanged;
        }

        /// <summary>
        /// The integer passed to each builder call is a fixed sequence number that Blazor's diffing
        /// uses to match elements between renders. New calls need their own constant numbers rather
        /// than computed ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The kiosk branch reads _appStateService.User rather than the cached UserProfile, so
            // it does not wait for OnUserChanged to run.
            if (IsKioskMode)
            {
                __builder.AddMarkupContent(0, "<div class=\"kiosk-header d-flex align-items-center\"><span><i class=\"ft-home mr-1\"></i> Καλως ηρθατε στην εφαρμογη Ανθρωπινου Δυναμικου</span></div>");
                // Without a user, only a warning box is shown under the kiosk header.
                if (_appStateService.User != null)
                {
                    __builder.OpenElement(1, "div");
                    __builder.AddAttribute(2, "class", "home-kiosk five-boxes");
                    __builder.OpenElement(3, "div");
                    __builder.AddAttribute(4, "class", "adeies-home-kiosk");
                    __builder.OpenComponent<HomeNeaAitisiKiosk>(5);
                    // The new-request kiosk component is scoped to the current user's
                    // ErgazomenosId.
                    __builder.AddAttribute(6, "ErgazomenosId", _appStateService.User.ErgazomenosId);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(7, "\r\n                ");
                    __builder.OpenElement(8, "div");
                    __builder.AddAttribute(9, "class", "erg-info-kiosk");
                    __builder.OpenComponent<HomeErgazomenosInfo>(10);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddMarkupContent(11, "<div class=\"alert alert-warning w-100\"><p>Δεν βρέθηκε χρήστης</p></div>");
                }
            }
            else
            {
                // Full dashboard layout: a profile card and a quick-actions card side by side,
                // followed by optional supervisor and leave-limit rows.
                __builder.OpenElement(12, "div");
                __builder.AddAttribute(13, "class", "container-fluid");
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "row");
                __builder.OpenElement(16, "div");
                __builder.AddAttribute(17, "class", "col-xs-12 col-lg-9 my-profile-card");
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "card my-0");
                __builder.AddAttribute(20, "style", "min-height:250px;");
                __builder.AddMarkupContent(21, "<div class=\"card-header text-light gradient-header\"><h3 class=\"card-title my-auto p-1\">ΤΟ ΠΡΟΦΙΛ ΜΟΥ</h3></div>\r\n                    ");
                __builder.OpenElement(22, "div");
                __builder.AddAttribute(23, "class", "card-body");
                __builder.OpenComponent<EgLoader>(24);
                // The loader is always added and is told whether to show itself, so its position
                // in the tree stays stable while the profile is still loading.
                __builder.AddAttribute(25, "IsLoading", UserProfile == null);
                __builder.CloseComponent();
                // Everything inside depends on the profile, so nothing below the loader renders
                // until OnUserChanged has set it.
                if (UserProfile != null)
                {
                    __builder.OpenElement(26, "div");
                    __builder.AddAttribute(27, "class", "d-flex h-100 align-items-stretch justify-content-between flex-wrap");
                    __builder.OpenElement(28, "div");
                    __builder.AddAttribute(29, "class", "card d-flex flex-fill my-0 mr-2");
                    __builder.AddMarkupContent(30, "<div class=\"card-header d-flex text-primary align-items-center\" style=\"border-bottom: 1px solid #e1e5e8\"><i class=\"fas fa-info-circle fa-lg mr-1\"></i>\r\n                                        <h6 class=\"card-title mr-auto my-auto\"> Βασικά Στοιχεία </h6></div>\r\n                                    ");
                    __builder.OpenElement(31, "div");
                    __builder.AddAttribute(32, "class", "card-body");
                    __builder.OpenElement(33, "div");
                    __builder.AddAttribute(34, "class", "d-flex flex-column");
                    __builder.OpenElement(35, "div");
                    __builder.AddAttribute(36, "class", "d-flex align-items-center");
                    __builder.AddMarkupContent(37, "<i class=\"fas fa-user fa-lg text-secondary mr-1\"></i>\r\n                                                ");
                    __builder.OpenElement(38, "span");
                    __builder.AddContent(39, UserProfile.FullName);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(40, "\r\n                                            ");
                    __builder.OpenElement(41, "div");
                    __builder.AddAttribute(42, "class", "d-flex align-items-center mt-1");
                    __builder.AddMarkupContent(43, "<i class=\"fas fa-certificate fa-lg text-secondary mr-1\"></i>\r\n                                                ");
                    __builder.OpenElement(44, "span");
                    // EnumHelper.GetDescription turns the Role enum value into its display text
                    // instead of the raw member name.
                    __builder.AddContent(45, EnumHelper.GetDescription(UserProfile.Role));
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(46, "\r\n                                            ");
                    __builder.OpenElement(47, "div");
                    __builder.AddAttribute(48, "class", "d-flex align-items-center mt-1");
                    __builder.AddMarkupContent(49, "<i class=\"fas fa-envelope fa-lg text-secondary mr-1\"></i>\r\n                                                ");
                    __builder.OpenElement(50, "span");
                    __builder.AddAttribute(51, "class", "text-break");
                    __builder.AddContent(52, UserProfile.Email);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(53, "\r\n                                            ");
                    __builder.OpenElement(54, "div");
                    __builder.AddAttribute(55, "class", "d-flex align-items-center");
                    __builder.AddMarkupContent(56, "<span class=\"mr-1\">ErgazomenosId: </span>\r\n                                                ");
                    __builder.OpenElement(57, "span");
                    // Shows " - " when the profile has no ErgazomenosId, for example a user who is
                    // not linked to an employee record.
                    __builder.AddContent(58, UserProfile.ErgazomenosId?.ToString() ?? " - ");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();

                    // The positions card appears only when today's position list has at least one
                    // entry. The replacement rows below are rendered inside this same card, so
                    // they are hidden whenever that list is empty.
                    if (UserProfile.TheseisDtosTopothetimenosSimera?.Any() == true)
                    {
                        __builder.OpenElement(59, "div");
                        __builder.AddAttribute(60, "class", "card d-flex flex-fill my-0");
                        __builder.AddMarkupContent(61, "<div class=\"card-header text-primary d-flex align-items-center\" style=\"border-bottom: 1px solid #e1e5e8;\"><i class=\"fas fa-cube fa-lg mr-1\"></i>\r\n                                            <h6 class=\"card-title mr-auto my-auto\">Οι Θέσεις μου</h6></div>\r\n                                        ");
                        __builder.OpenElement(62, "div");
                        __builder.AddAttribute(63, "class", "card-body");
                        __builder.OpenElement(64, "div");
                        __builder.AddAttribute(65, "class", "d-flex flex-column");
                        foreach (var thesi in UserProfile.TheseisDtosTopothetimenosSimera)
                        {
                            __builder.OpenElement(66, "div");
                            __builder.AddAttribute(67, "class", "d-flex align-items-center");
                            __builder.OpenElement(68, "span");
                            __builder.AddContent(69, thesi.MonadaIerarxikiPerigrafi);
                            __builder.CloseElement();
                            // A position can be both Proistamenou and Epoptis, in which case both
                            // labels are shown one after the other.
                            if (thesi.Proistamenou)
                                __builder.AddMarkupContent(70, "<b class=\"ml-1\">(Προϊστάμενος)</b>");
                            if (thesi.Epoptis)
                                __builder.AddMarkupContent(71, "<b class=\"ml-1\">(Επόπτης)</b>");
                            __builder.CloseElement();
                        }
                        // Each replacement line shows the unit, followed by the surname and first
                        // name of the employee being covered, and the same role labels as the
                        // user's own positions.
                        foreach (var anaplirosi in UserProfile.TheseisDtosPouAnaplironeiSimera)
                        {
                            __builder.OpenElement(72, "div");
                            __builder.AddAttribute(73, "class", "d-flex align-items-center");
                            __builder.OpenElement(74, "span");
                            __builder.AddMarkupContent(75, "<b class=\"mr-1\">Αναπλήρωση</b>\r\n                                                            ");
                            __builder.AddContent(76, anaplirosi.Monada);
                            __builder.AddContent(77, " : ");
                            __builder.AddContent(78, anaplirosi.ErgazomenosEponimo);
                            __builder.AddContent(79, " ");
                            __builder.AddContent(80, anaplirosi.ErgazomenosOnoma);
                            __builder.CloseElement();
                            if (anaplirosi.Proistamenou)
                                __builder.AddMarkupContent(81, "<b class=\"ml-1\">(Προϊστάμενος)</b>");
                            if (anaplirosi.Epoptis)
                                __builder.AddMarkupContent(82, "<b class=\"ml-1\">(Επόπτης)</b>");
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // The automatic-replacements card appears only when at least one declared
                    // replacement exists.
                    if (UserProfile.DilomenesAftomatesAnapliroseis?.Any() == true)
                    {
                        __builder.OpenElement(83, "div");
                        __builder.AddAttribute(84, "class", "card d-flex flex-fill my-0 ml-2");
                        __builder.AddMarkupContent(85, "<div class=\"card-header text-primary d-flex align-items-center\" style=\"border-bottom: 1px solid #e1e5e8;\"><i class=\"fas fa-exchange-alt fa-lg mr-1\"></i>\r\n                                            <h6 class=\"card-title mr-auto my-auto\"> Αυτόματες Αναπληρώσεις Μου </h6></div>\r\n                                        ");
                        __builder.OpenElement(86, "div");
                        __builder.AddAttribute(87, "class", "card-body");
                        __builder.OpenElement(88, "div");
                        __builder.AddAttribute(89, "class", "d-flex flex-column");
                        // Groups declared replacements by unit so each unit gets one heading with
                        // an ordered list of its replacements. For entries with Monada A, A and B,
                        // the result is two headings: A with two list items and B with one. The
                        // order within each group follows the source list.
                        var anaplirotesAnaMonada = UserProfile.DilomenesAftomatesAnapliroseis
                            .GroupBy(g => g.Monada)
                            .ToDictionary(g => g.Key, k => k.ToList());
                        foreach (var monadaAnaplirotes in anaplirotesAnaMonada)
                        {
                            __builder.OpenElement(90, "div");
                            __builder.AddAttribute(91, "class", "d-flex flex-column h-100 flex-fill");
                            __builder.OpenElement(92, "h6");
                            __builder.AddAttribute(93, "class", "text-secondary mb-0");
                            __builder.AddContent(94, monadaAnaplirotes.Key);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(95, "\r\n                                                        ");
                            __builder.OpenElement(96, "ol");
                            foreach (var anaplirotis in monadaAnaplirotes.Value)
                            {
                                __builder.OpenElement(97, "li");
                                __builder.AddContent(98, anaplirotis.ErgazomenosEponimo);
                                __builder.AddContent(99, " ");
                                __builder.AddContent(100, anaplirotis.ErgazomenosOnoma);
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                // Second column of the first row: the quick-actions card, with the
                // new-leave-request link always present and the other actions depending on the
                // profile.
                __builder.AddMarkupContent(101, "\r\n            ");
                __builder.OpenElement(102, "div");
                __builder.AddAttribute(103, "class", "col-xs-12 col-lg-3");
                __builder.OpenElement(104, "div");
                __builder.AddAttribute(105, "class", "card my-0");
                __builder.AddAttribute(106, "style", "min-height:250px;");
                __builder.AddMarkupContent(107, "<div class=\"card-header text-light gradient-header\"><h3 class=\"card-title my-auto p-1\">ΓΡΗΓΟΡΕΣ ΕΝΕΡΓΕΙΕΣ</h3></div>\r\n                    ");
                __builder.OpenElement(108, "div");
                __builder.AddAttribute(109, "class", "card-body");
                __builder.OpenElement(110, "div");
                __builder.AddAttribute(111, "class", "d-flex h-100 align-items-center justify-content-between");
                __builder.OpenElement(112, "div");
                __builder.AddAttribute(113, "class", "card d-flex flex-fill h-100 my-0");
                __builder.OpenElement(114, "div");
                __builder.AddAttribute(115, "class", "card-body");
                __builder.OpenElement(116, "div");
                __builder.AddAttribute(117, "class", "d-flex flex-column h-100 justify-content-center");
                __builder.AddMarkupContent(118, "<div class=\"d-flex align-items-center justify-content-between\"><a href=\"/Adeiologio/AitisiAdeias/0\" class=\"btn btn-outline-primary w-100\"><i class=\"fas fa-umbrella-beach fa-lg mr-1\"></i> ΝΕΑ ΑΙΤΗΣΗ ΑΔΕΙΑΣ\r\n                                            </a></div>");
                // The electronic clock-in link appears only when the profile's
                // IsWebChtypimataEnabled flag is true. A null profile hides it.
                if (UserProfile?.IsWebChtypimataEnabled == true)
                {
                    __builder.AddMarkupContent(119, "<div class=\"media d-flex align-items-center justify-content-between\"><a href=\"/webchtypimata\" class=\"btn  btn-outline-primary w-100\"><i class=\"fas fa-rss fa-lg mr-1\"></i> ΗΛΕΚΤΡΟΝΙΚΟ ΧΤΥΠΗΜΑ\r\n                                                </a></div>");
                }
                // The declaration button requires at least one position today with Proistamenou.
                // Epoptis alone is not enough here, although the modal itself receives both kinds
                // of positions.
                if (UserProfile?.TheseisDtosTopothetimenosSimera?.Any(t => t.Proistamenou) == true)
                {
                    __builder.OpenElement(120, "div");
                    __builder.AddAttribute(121, "class", "media d-flex align-items-center justify-content-between");
                    __builder.OpenElement(122, "button");
                    __builder.AddAttribute(123, "class", "btn  btn-outline-primary w-100");
                    // EventCallback.Factory.Create with this as the receiver makes the click
                    // re-render this component after the flag is set.
                    __builder.AddAttribute<MouseEventArgs>(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDilosiAnaplirosisClicked));
                    __builder.AddMarkupContent(125, "<i class=\"fas fa-exchange-alt fa-lg mr-1\"></i> ΔΗΛΩΣΗ ΑΝΑΠΛΗΡΩΤΩΝ ΜΟΥ\r\n                                                ");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                // Supervisor absence section, shown only when ShowProistamenosUI holds. Its
                // contents come from the units loaded in OnUserChanged.
                if (ShowProistamenosUI)
                {
                    __builder.OpenElement(126, "div");
                    __builder.AddAttribute(127, "class", "row mt-3");
                    __builder.OpenElement(128, "div");
                    __builder.AddAttribute(129, "class", "col-xs-12");
                    __builder.OpenElement(130, "div");
                    __builder.AddAttribute(131, "class", "card my-0");
                    __builder.AddMarkupContent(132, "<div class=\"card-header text-light gradient-header\"><h3 class=\"card-title my-auto p-1\">ΠΟΣΟΣΤΑ ΑΠΟΥΣΙΩΝ ΛΟΓΩ ΑΔΕΙΩΝ ΤΩΝ ΜΟΝΑΔΩΝ ΜΟΥ</h3></div>\r\n                        ");
                    __builder.OpenElement(133, "div");
                    __builder.AddAttribute(134, "class", "card-body");
                    // With exactly one unit, the absence component is shown directly without a tab
                    // strip. Any other count, including zero, goes to the tab strip, which renders
                    // no tabs when the list is empty.
                    if (MonadesProistamenouGiaProvoliApousion?.Count == 1)
                    {
                        var monadaId = MonadesProistamenouGiaProvoliApousion.First().Id;
                        __builder.OpenComponent<ProvoliApousionLogoAdeias>(135);
                        __builder.AddAttribute(136, "MonadaId", monadaId);
                        __builder.AddAttribute(137, "StartDate", DateTime.Today);
                        __builder.AddAttribute(138, "MeYfistamenes", true);
                        __builder.AddAttribute(139, "ShowMeYfisamenesEnabled", true);
                        __builder.AddAttribute(140, "ShowMonadaIerarxikiPerigrafi", true);
                        // Both branches configure the absence view identically: it starts today,
                        // covers two weeks ahead, includes subordinate units and shows the unit's
                        // hierarchical description.
                        __builder.AddAttribute(141, "HowManyWeeksAhead", 2);
                        // Keying by unit id makes Blazor recreate the component when the unit
                        // changes rather than reuse one instance with stale internal state.
                        __builder.SetKey(monadaId);
                        __builder.CloseComponent();
                    }
                    else
                    {
                        __builder.OpenComponent<TelerikTabStrip>(142);
                        __builder.AddAttribute(143, "TabPosition", TabPosition.Left);
                        __builder.AddAttribute(144, "Scrollable", true);
                        __builder.AddAttribute(145, "Class", "home-apousies-tabs");
                        __builder.AddAttribute(146, "Height", "500px");
                        __builder.AddAttribute(147, "ActiveTabIndex", ActivePosostaParousionTabIndex);
                        // Writes the newly selected tab back into ActivePosostaParousionTabIndex
                        // so that the next render passes the same index back in.
                        __builder.AddAttribute(148, "ActiveTabIndexChanged", (object)EventCallback.Factory.Create<int>(this, value => ActivePosostaParousionTabIndex = value));
                        __builder.AddAttribute(149, "ChildContent", (RenderFragment)(__builder2 =>
                        {
                            foreach (var monada in MonadesProistamenouGiaProvoliApousion)
                            {
                                __builder2.OpenComponent<TabStripTab>(150);
                                // Tab titles are passed to UIUtils.TrimLektiko with a limit of 32
                                // when the WindowSize enum value, cast to int, is 3 or less, and
                                // 64 otherwise. A value of 2 gives 32 and a value of 4 gives 64.
                                __builder2.AddAttribute(151, "Title", UIUtils.TrimLektiko(monada.Titlos, (int)AppMediaQueriesManager.WindowSize <= 3 ? 32 : 64));
                                __builder2.AddAttribute(152, "ChildContent", (RenderFragment)(__builder3 =>
                                {
                                    __builder3.OpenElement(153, "div");
                                    __builder3.AddAttribute(154, "class", "d-flex align-items-center justify-content-center h-100");
                                    __builder3.OpenComponent<ProvoliApousionLogoAdeias>(155);
                                    __builder3.AddAttribute(156, "MonadaId", monada.Id);
                                    __builder3.AddAttribute(157, "StartDate", DateTime.Today);
                                    __builder3.AddAttribute(158, "MeYfistamenes", true);
                                    __builder3.AddAttribute(159, "ShowMeYfisamenesEnabled", true);
                                    __builder3.AddAttribute(160, "ShowMonadaIerarxikiPerigrafi", true);
                                    __builder3.AddAttribute(161, "HowManyWeeksAhead", 2);
                                    // The inner key keeps each tab's absence component tied to its
                                    // unit. The outer key on the tab does the same for the tab
                                    // itself when the unit list changes.
                                    __builder3.SetKey(monada.Id);
                                    __builder3.CloseComponent();
                                    __builder3.CloseElement();
                                }));
                                __builder2.SetKey(monada.Id);
                                __builder2.CloseComponent();
                            }
                        }));
                        __builder.CloseComponent();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // The leave-limits card needs ErgazomenosId, so users without one do not get this
                // row at all. It checks balances as of today and hides the row of totals that are
                // being counted in advance.
                if (UserProfile?.ErgazomenosId != null)
                {
                    __builder.OpenElement(162, "div");
                    __builder.AddAttribute(163, "class", "row mt-3");
                    __builder.OpenElement(164, "div");
                    __builder.AddAttribute(165, "class", "col-12");
                    __builder.OpenElement(166, "div");
                    __builder.AddAttribute(167, "class", "card my-0");
                    __builder.AddMarkupContent(168, "<div class=\"card-header text-light gradient-header\"><h3 class=\"card-title my-auto p-1\">ΟΡΙΑ ΚΑΙ ΥΠΟΛΟΙΠΑ ΑΔΕΙΩΝ ΜΟΥ</h3></div>\r\n                        ");
                    __builder.OpenElement(169, "div");
                    __builder.AddAttribute(170, "class", "card-body");
                    __builder.OpenComponent<ErgazomenosOriaAdeion>(171);
                    __builder.AddAttribute(172, "ErgazomenosId", UserProfile.ErgazomenosId.Value);
                    __builder.AddAttribute(173, "ImerominiaElegxou", DateTime.Today);
                    __builder.AddAttribute(174, "ShowSynolaPouPrometrontaiRow", false);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }

            // Rendered after both layout branches, so the modal shows whenever the flag is set.
            // The only control that sets the flag is the declaration button in the non-kiosk
            // branch.
            if (IsDilosiAnaplirosisModalOpen)
            {
                __builder.OpenComponent<Modal>(175);
                __builder.AddAttribute(176, "WindowSize", "lg");
                __builder.AddAttribute(177, "Title", "Δήλωση Αναπληρωτών μου");
                // IsOpen is always true at this point, because the modal exists in the tree only
                // while the flag is set. Closing therefore works by removing the component rather
                // than by toggling this value.
                __builder.AddAttribute(178, "IsOpen", IsDilosiAnaplirosisModalOpen);
                __builder.AddAttribute(179, "ModalClosed", (object)EventCallback.Factory.Create<bool>(this, OnModalAnapliroseisClosed));
                __builder.AddAttribute(180, "ChildContent", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenComponent<DilosiAnapliroseonErgazomenouMeFiltra>(181);
                    __builder2.AddAttribute(182, "Theseis", TheseisPouEinaiProistamenosOrEpoptis);
                    // After a successful save, ReloadProfileInfo refreshes the profile so the
                    // automatic-replacements card can reflect the new declarations.
                    __builder2.AddAttribute(183, "SaveCompleted", (object)EventCallback.Factory.Create(this, ReloadProfileInfo));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }
    }
}
