/*
 * Renders the detail page for one Anadromiko record, reached by id on either of two routes, and
 * keeps it current while server-side calculations run. Initialization builds a fresh
 * AnadromikaStateService from the injected HTTP, SignalR, navigation and app-state services, loads
 * the record and its data, then joins three SignalR groups named after Model.Id and subscribes one
 * progress handler per group. Each handler stores the latest progress DTO in the state service
 * and, on completion, re-fetches the record, refreshes child views and clears the progress five
 * seconds later. BuildRenderTree passes the same state service to every child and captures
 * references to two children so callbacks can reload them. registeredAnadromikoId tracks which
 * record's groups are joined, so they are left before switching records and not joined twice.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

/// <summary>
/// Only authenticated users reach this page; both routes bind the same int id, and the second one
/// also switches the state service into its parousiologia fetch mode.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/anadromika/{AnadromikoId:int}")] 
[Route("/m/anadromika/parousiologia/{AnadromikoId:int}")]
public class AnadromikaDetail : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Filled from the route; the :int constraint means a non-numeric segment does not match this
    /// page.
    /// </summary>
    [Parameter]
    public int AnadromikoId { get; set; }
    [Inject]
    public AnadromikaHttpService AnadromikaHttpService { get; set; } = default!;
    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; } = default!;
    [Inject]
    public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; } = default!;
    [Inject]
    public NavigationManager NavManager { get; set; } = default!;

    [Inject]
    public ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; set; } = default!;
    [Inject]
    public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; } = default!;

    [Inject]
    public IToaster Toast { get; set; } = default!;
    /// <summary>
    /// Resolves the same navigation service as NavManager; this name is used for reading the query
    /// string and navigating, NavManager for the URI check.
    /// </summary>
    [Inject]
    public NavigationManager NavigationManager { get; set; } = default!;

    [Inject]
    public IMisthodosiaAppStateService appStateSrv { get; set; } = default!;

    /// <summary>
    /// Not injected: a new instance is built for each record loaded, so replacing it discards
    /// everything loaded for the previous record.
    /// </summary>
    public AnadromikaStateService AnadromikaStateService { get; set; }
    /// <summary>
    /// Reads through the state service, so when a handler replaces Anadromiko, Model returns the
    /// new record; it is null until InitializeAnadromiko sets it.
    /// </summary>
    public AnadromikoDetailDto? Model { get { return AnadromikaStateService.Anadromiko; } }

    /// <summary>
    /// Indexes the rendered tabs, not fixed tabs: when the Στοιχεία tab is omitted, index 1 is
    /// Δόσεις.
    /// </summary>
    public int ActiveTabIndex { get; set; }

    /// <summary>
    /// Id whose load was last started; OnParametersSetAsync compares against it to detect a route
    /// change.
    /// </summary>
    private int loadedAnadromikoId;
    /// <summary>
    /// Id whose SignalR groups are currently joined; 0 means none.
    /// </summary>
    private int registeredAnadromikoId;

    /// <summary>
    /// Set by the reference capture in the Εργαζόμενοι tab, so it stays null until that tab has
    /// rendered.
    /// </summary>
    public AnadromikaErgazomenoiGroupedList AnadromikaErgazomenoiGroupedList;
    public CompareStoicheiaLists CompareStoicheiaLists;

    protected override async Task OnInitializedAsync()
    {


        // Substring test over the whole URI, true on the parousiologia route.
        bool hasParamParousiologioFetch = NavManager.Uri.Contains("parousiologia");

        AnadromikaStateService = new AnadromikaStateService(AnadromikaHttpService, PairsHttpService, MisthodosiaSignalrService, ErgazomenosHttpService, EidosMisthodosiasHttpService, NavManager, appStateSrv, hasParamParousiologioFetch);
        AnadromikaStateService.IsLoading = true;
        // Recorded before the awaits so the first OnParametersSetAsync sees the same id and does
        // not load the record a second time.
        loadedAnadromikoId = AnadromikoId;
        await AnadromikaStateService.InitializeAnadromiko(AnadromikoId);

        // A record already at Step3 opens on the second tab instead of the first.
        if (AnadromikaStateService.Step3)
        {
            ActiveTabIndex = 1;
        }


        await AnadromikaStateService.InitData();


        // Only a run that already has an id has progress groups to join, so unsaved runs (Id 0)
        // are not registered, nor a run whose groups were joined already.
        if (Model.Id > 0 && Model.Id != registeredAnadromikoId)
        {
            await registerToSignalR();
        }


        AnadromikaStateService.IsLoading = false;
        // Renders once with the loaded data and IsLoading cleared.
        StateHasChanged();
    }

    /// <summary>
    /// This runs after OnInitializedAsync and again whenever AnadromikoId changes. A changed id
    /// that is not the run already held (a run just created is) leaves the old groups and
    /// reloads the run, then the groups named after the current Model.Id are joined if they are
    /// not joined already.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (AnadromikoId != loadedAnadromikoId)
        {
            loadedAnadromikoId = AnadromikoId;
            if (Model?.Id != AnadromikoId)
            {
                // Groups must be left while Model still holds the old record, before the state
                // service is replaced.
                if (registeredAnadromikoId > 0)
                {
                    await unregisterFromSignalR(registeredAnadromikoId);
                }
                bool hasParamParousiologioFetch = NavManager.Uri.Contains("parousiologia");
                AnadromikaStateService = new AnadromikaStateService(AnadromikaHttpService, PairsHttpService, MisthodosiaSignalrService, ErgazomenosHttpService, EidosMisthodosiasHttpService, NavManager, appStateSrv, hasParamParousiologioFetch);
                AnadromikaStateService.IsLoading = true;
                await AnadromikaStateService.InitializeAnadromiko(AnadromikoId);
                // Set explicitly both ways because the index would otherwise carry over from the
                // previous record.
                ActiveTabIndex = AnadromikaStateService.Step3 ? 1 : 0;
                await AnadromikaStateService.InitData();
                AnadromikaStateService.IsLoading = false;
            }
        }

        if (Model.Id > 0 && Model.Id != registeredAnadromikoId)
        {
            await registerToSignalR();
        }

    }

   
    /// <summary>
    /// Does nothing while the Εργαζόμενοι tab has not rendered and no reference is captured.
    /// </summary>
    public void LoadAnadromikaErgazomenoiGroupedList()
    {
        AnadromikaErgazomenoiGroupedList?.ReloadGridData();
    }


    /// <summary>
    /// Reloads the compare lists if captured, then switches tab; callers pass 0 or 1.
    /// </summary>
    public async Task LoadCompareStoicheiaLists(int activeTab)
    {
        if (CompareStoicheiaLists != null)
        {
            await CompareStoicheiaLists.LoadData();
        }
        ActiveTabIndex = activeTab;
    }

    
    /// <summary>
    /// Opens the grouped list's modal for the id in the AnadromikoErgazomenosId query value, then
    /// navigates to the same record without the query, so later render callbacks find no value and
    /// do not reopen it. A missing or zero value does nothing.
    /// </summary>
    private async Task InitializePreselectedAnadromikoErgazomenos()
    {
        if (NavigationManager.TryGetQueryString<int>("AnadromikoErgazomenosId", out int anadromikoErgazomenosId))
        {
            if (anadromikoErgazomenosId != 0 && AnadromikaErgazomenoiGroupedList != null)
            {
                await AnadromikaErgazomenoiGroupedList.OpenModalWithPreselectedAnadromikoErgazomenosId(anadromikoErgazomenosId);
                NavigationManager.NavigateTo($"/m/anadromika/{AnadromikaStateService.Anadromiko.Id}", forceLoad: false, replace: false);
            }
        }

    }


    /// <summary>
    /// Runs when the first group reports progress. On completion it re-fetches the record and
    /// reloads the grouped list; a Xeni record is then marked Paid and Oloklirothike and saved, and
    /// the record returned by Update becomes the current one.
    /// </summary>
    private async void OnAnaktisiErgazomenonAnadromikouProgressed(object? sender, YpologismosAnadromikouProgressDto e)
    {
        AnadromikaStateService.YpologismosAnadromikouProgress = e;

        Console.WriteLine($"OnYpologismosAnadromikouProgressed {e.AmadromikoId}");

        if (AnadromikaStateService.YpologismosAnadromikouProgress.YpologismosCompleted)
        {
            AnadromikaStateService.Anadromiko = await AnadromikaHttpService.GetById(Model!.Id);
            LoadAnadromikaErgazomenoiGroupedList();

            if (Model != null)
            {
                AnadromikaStateService.Anadromiko = Model;
            }

            if (Model.Typos == TyposAnadromikon.Xeni)
            {
                Model!.KatastasiAnadromikou = KatastasiYpologismouAnadromikou.Paid;
                Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Oloklirothike;
                AnadromikaStateService.Anadromiko = await AnadromikaHttpService.Update(Model);
            }

            // The completed progress is kept for five seconds, then cleared; StateHasChanged below
            // renders the cleared state.
            await Task.Delay(5000);
            AnadromikaStateService.YpologismosAnadromikouProgress = null;

        }
        StateHasChanged();
    }

    /// <summary>
    /// Runs when the second group reports progress. On completion a ChirokinitoAnadromiko record is
    /// marked Paid and Oloklirothike and saved; otherwise the page moves to the second tab.
    /// </summary>
    private async void OnCreateAnadromikaStoicheiaSynolaProgressed(object? sender, YpologismosAnadromikouProgressDto e)
    {
        AnadromikaStateService.YpologismosAnadromikouProgress = e;

        Console.WriteLine($"OnCreateAnadromikaStoicheiaSynolaProgressed {e.AmadromikoId}");

        if (AnadromikaStateService.YpologismosAnadromikouProgress.YpologismosCompleted)
        {
            AnadromikaStateService.Anadromiko = await AnadromikaHttpService.GetById(Model!.Id);

            if (Model != null)
            {
                AnadromikaStateService.Anadromiko = Model;
            }

            if (Model.ChirokinitoAnadromiko)
            {
                Model.KatastasiAnadromikou = KatastasiYpologismouAnadromikou.Paid;
                Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Oloklirothike;
                AnadromikaStateService.Anadromiko = await AnadromikaHttpService.Update(Model);
            }
            else
            {
                ActiveTabIndex = 1;
            }


            await Task.Delay(5000);
            AnadromikaStateService.YpologismosAnadromikouProgress = null;

        }

        // A stopping error marks the record Error and Sfalma only locally, without calling Update.
        // After completion the progress is already null, so this check is skipped.
        if (AnadromikaStateService.YpologismosAnadromikouProgress != null && AnadromikaStateService.YpologismosAnadromikouProgress.HasStoppingError)
        {
            Model.KatastasiAnadromikou = KatastasiYpologismouAnadromikou.Error;
            Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Sfalma;
        }
        StateHasChanged();
    }

    /// <summary>
    /// Runs when the third group reports progress. On completion it re-fetches the record,
    /// recomputes totals through UpdateSynolaAnadromikou, reloads the grouped list and returns to
    /// the first tab.
    /// </summary>
    private async void OnYpologismosAnadromikonProgressed(object? sender, YpologismosAnadromikouProgressDto e)
    {
        AnadromikaStateService.YpologismosAnadromikouProgress = e;
        Console.WriteLine($"OnYpologismosAnadromikonProgressed {e.AmadromikoId}");

        if (AnadromikaStateService.YpologismosAnadromikouProgress.YpologismosCompleted)
        {
            AnadromikaStateService.Anadromiko = await AnadromikaHttpService.GetById(Model!.Id);
            await AnadromikaStateService.UpdateSynolaAnadromikou();



            LoadAnadromikaErgazomenoiGroupedList();

            if (Model != null)
            {
                AnadromikaStateService.Anadromiko = Model;
            }
            ActiveTabIndex = 0;
            await Task.Delay(5000);
            AnadromikaStateService.YpologismosAnadromikouProgress = null;

        }
        StateHasChanged();
    }

    /// <summary>
    /// The id is stored first so later checks see the groups as joined. Each group name is a prefix
    /// plus the id, e.g. id 42 gives "pub_ypologismosAnadromikon_42", and its handler is added
    /// right after that group is joined.
    /// </summary>
    async Task registerToSignalR()
    {
        Console.WriteLine("registered Signal R");
        registeredAnadromikoId = Model.Id;
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismosAnaktisiErgazomenonAnadromikou_{Model.Id}");
        MisthodosiaSignalrService.OnAnaktisiErgazomenonAnadromikouProgressed += OnAnaktisiErgazomenonAnadromikouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismosCreateAnadromikaStoicheiaSynola_{Model.Id}");
        MisthodosiaSignalrService.OnCreateAnadromikaStoicheiaSynolaProgressed += OnCreateAnadromikaStoicheiaSynolaProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismosAnadromikon_{Model.Id}");
        MisthodosiaSignalrService.OnYpologismosAnadromikonProgressed += OnYpologismosAnadromikonProgressed;
    }

    /// <summary>
    /// Takes the id explicitly so the names match the groups that were joined; resetting to 0 lets
    /// the next registerToSignalR run.
    /// </summary>
    private async Task unregisterFromSignalR(int anadromikoId)
    {
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosAnaktisiErgazomenonAnadromikou_{anadromikoId}");
        MisthodosiaSignalrService.OnAnaktisiErgazomenonAnadromikouProgressed -= OnAnaktisiErgazomenonAnadromikouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosCreateAnadromikaStoicheiaSynola_{anadromikoId}");
        MisthodosiaSignalrService.OnCreateAnadromikaStoicheiaSynolaProgressed -= OnCreateAnadromikaStoicheiaSynolaProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosAnadromikon_{anadromikoId}");
        MisthodosiaSignalrService.OnYpologismosAnadromikonProgressed -= OnYpologismosAnadromikonProgressed;
        registeredAnadromikoId = 0;
    }

   
    /// <summary>
    /// Leaves the groups built from the current Model.Id and removes all three handlers.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosAnaktisiErgazomenonAnadromikou_{Model.Id}");
        MisthodosiaSignalrService.OnAnaktisiErgazomenonAnadromikouProgressed -= OnAnaktisiErgazomenonAnadromikouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosCreateAnadromikaStoicheiaSynola_{Model.Id}");
        MisthodosiaSignalrService.OnCreateAnadromikaStoicheiaSynolaProgressed -= OnCreateAnadromikaStoicheiaSynolaProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosAnadromikon_{Model.Id}");
        MisthodosiaSignalrService.OnYpologismosAnadromikonProgressed -= OnYpologismosAnadromikonProgressed;
    }

    /// <summary>
    /// Render tree written by hand; sequence numbers are fixed constants so the diff algorithm can
    /// match frames across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The title and info panel appear only once a record is loaded.
        if (Model != null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Αναδρομικό ");
                titleBuilder.AddContent(3, Model.Id);
            }));
            builder.CloseComponent();
        }

        if (Model != null)
        {
            builder.OpenComponent<AnadromikaInfo>(4);
            builder.AddAttribute(5, "AnadromikaStateService", AnadromikaStateService);
            builder.AddAttribute(6, "StartAnaktisiErgazomenon", EventCallback.Factory.Create(this, async () =>
            {
                await AnadromikaStateService.OnAnaktisiErgazomenonClicked();
            }));
            builder.CloseComponent();
        }

        // Rendered even without a record, so progress can show while loading.
        builder.OpenComponent<AnadromikaYpologismosProgress>(7);
        builder.AddAttribute(8, "AnadromikaStateService", AnadromikaStateService);
        builder.CloseComponent();

        // Steps and tabs only for saved records, since an unsaved record (Id 0) has no steps or
        // lists to show.
        if (Model != null && Model.Id > 0)
        {
            builder.OpenElement(9, "section");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "card-body");

            builder.OpenComponent<AnadromikaYpologismosSteps>(14);
            builder.AddAttribute(15, "AnadromikaStateService", AnadromikaStateService);
            // Each undo refreshes the view it affects: undoing the employee fetch reloads the
            // grouped list, undoing the selection reloads the compare lists on tab 0, and undoing
            // the calculation reloads them on tab 1 and recomputes totals.
            builder.AddAttribute(16, "OnUndoAnaktisiErgazomenonClicked", EventCallback.Factory.Create(this, LoadAnadromikaErgazomenoiGroupedList));
            builder.AddAttribute(17, "OnUndoEpilogiStoicheionClicked", EventCallback.Factory.Create(this, async () =>
            {
                await LoadCompareStoicheiaLists(0);
            }));
            builder.AddAttribute(18, "OnUndoYpologismosClicked", EventCallback.Factory.Create(this, async () =>
            {
                await LoadCompareStoicheiaLists(1);
                await AnadromikaStateService.UpdateSynolaAnadromikou();
            }));
            builder.CloseComponent();

            builder.OpenComponent<TelerikTabStrip>(20);
            builder.AddAttribute(21, "ActiveTabIndex", ActiveTabIndex);
            // Two-way binding keeps ActiveTabIndex in step when the user changes tab.
            builder.AddAttribute(22, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ActiveTabIndex = value));
            builder.AddAttribute(23, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                if (AnadromikaStateService?.Anadromiko != null)
                {
                    tabsBuilder.OpenComponent<TabStripTab>(24);
                    tabsBuilder.AddAttribute(25, "Title", "Εργαζόμενοι");
                    tabsBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(tabBuilder =>
                    {
                        tabBuilder.OpenComponent<AnadromikaErgazomenoiGroupedList>(27);
                        // Lets a preselected employee from the query string open once the list has
                        // rendered.
                        tabBuilder.AddAttribute(28, "AfterComponenetRendered", EventCallback.Factory.Create(this, async () =>
                        {
                            await InitializePreselectedAnadromikoErgazomenos();
                        }));
                        tabBuilder.AddAttribute(29, "AnadromikaStateService", AnadromikaStateService);
                        tabBuilder.AddComponentReferenceCapture(30, value => AnadromikaErgazomenoiGroupedList = (AnadromikaErgazomenoiGroupedList)value);
                        tabBuilder.CloseComponent();
                    }));
                    tabsBuilder.CloseComponent();
                }

                // Xeni records get no Στοιχεία tab, which shifts every later tab down by one
                // index.
                if (Model!.Typos != TyposAnadromikon.Xeni)
                {
                    tabsBuilder.OpenComponent<TabStripTab>(31);
                    tabsBuilder.AddAttribute(32, "Title", "Στοιχεία");
                    tabsBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(tabBuilder =>
                    {
                        tabBuilder.OpenComponent<CompareStoicheiaLists>(34);
                        tabBuilder.AddAttribute(35, "AnadromikaStateService", AnadromikaStateService);
                        // The compare lists are editable only when KatastasiAnadromikou is
                        // OlokliromenosYpologismos.
                        tabBuilder.AddAttribute(36, "IsEditable", Model.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.OlokliromenosYpologismos);
                        tabBuilder.AddComponentReferenceCapture(37, value => CompareStoicheiaLists = (CompareStoicheiaLists)value);
                        tabBuilder.CloseComponent();
                    }));
                    tabsBuilder.CloseComponent();
                }

                tabsBuilder.OpenComponent<TabStripTab>(38);
                tabsBuilder.AddAttribute(39, "Title", "Δόσεις");
                tabsBuilder.AddAttribute(40, "ChildContent", (RenderFragment)(tabBuilder =>
                {
                    tabBuilder.OpenComponent<AndromikoErgazomenosDoseisView>(41);
                    tabBuilder.AddAttribute(42, "AnadromikaStateService", AnadromikaStateService);
                    tabBuilder.AddAttribute(43, "Class", "row col-12");
                    tabBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();

                // Any null along the chain yields false, hiding the Παρουσιολόγια tab.
                bool parousiologioActive = appStateSrv?.HrisAppActivationStatus?.ParousiologioModuleStatus?.Status == ConsoleAppStatus.Active;
                if (parousiologioActive)
                {
                    tabsBuilder.OpenComponent<TabStripTab>(44);
                    tabsBuilder.AddAttribute(45, "Title", "Παρουσιολόγια");
                    tabsBuilder.AddAttribute(46, "ChildContent", (RenderFragment)(tabBuilder =>
                    {
                        tabBuilder.OpenComponent<ParousiologiaProsXrisiList>(47);
                        // Cast so the attribute value is an int?.
                        tabBuilder.AddAttribute(48, "AnadromikoId", (int?)Model.Id);
                        tabBuilder.AddAttribute(49, "SaveSisxetisiMeAnadromiko", true);
                        tabBuilder.AddAttribute(50, "DedomenaParousiologiouPouMporeiNaXrisimopoiiseiAnadromika", AnadromikaStateService.DedomenaParousiologiouPouMporeiNaXrisimopoiisei);
                        tabBuilder.CloseComponent();
                    }));
                    tabsBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // Closes the card-body div, the card div and the section, in reverse order of opening.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
