/*
 * Holds the page state for one Anadromiko and drives its three-step calculation workflow against
 * the HTTP and SignalR services. InitData fills the lookup lists, and InitializeAnadromiko either
 * loads an existing record with its totals or starts a new one in state Neos. Anadromiko must be
 * set before any Step property, Editable or calculation method runs, because they read it without
 * a null check. The create and update methods replace Anadromiko with the server's copy. Each
 * calculation step is gated by Step1–Step3, marks the record SeYpologismo locally, sends a start
 * request and sets a fresh progress object, while each undo copies back the two states the server
 * returns.
 */
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;

/// <summary>
/// One instance carries all state for a single Anadromiko screen, so every field below describes
/// that one record.
/// </summary>
public class AnadromikaStateService
{
    #region Statics

    /// <summary>
    /// Stays null until InitializeAnadromiko, CreateAnadromiko, CreateAnadromikoMeParousiologia or
    /// UpdateAnadromiko assigns it.
    /// </summary>
    public AnadromikoDetailDto Anadromiko { get; set; }
    public SynolaAnadromikou SynolaAnadromikou { get; set; }
    /// <summary>
    /// Set by EditErgaszomenosAnadromiko together with SelectedAnadromikoErgazomenosId and
    /// SelectedErgazomenos.
    /// </summary>
    public int? SelectedErgazomenosId { get; set; }

    /// <summary>
    /// CreateAnadromikoMeParousiologia hands this same list instance to the request as
    /// ParousiologiaIds, so later changes to it are also changes to that request's list.
    /// </summary>
    public List<int> SelectedParousiologiaIds { get; set; } = new List<int>();
    public List<ParousiologioEidosDedomenon> DedomenaParousiologiouPouMporeiNaXrisimopoiisei { get; set; } = new();

    public int? SelectedAnadromikoErgazomenosId { get; set; }
    public TyposAnadromikon TyposAnadromikouFilter { get; set; }

    public AnadromikoErgazomenosListDto SelectedAnadromikoErgazomenos { get; set; }

    public ErgazomenosSnapshotDto SelectedErgazomenos { get; set; }
    public AnadromikaHttpService AnadromikaHttpService { get; }
    public NavigationManager NavigationManager { get; }
    PairsMisthodosiaHttpService PairsHttpService { get; }
    MisthodosiaSignalrService MisthodosiaSignalrService { get; }
    ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; }
    EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; }
    IMisthodosiaAppStateService AppStateSrv { get; }
    /// <summary>
    /// Fixed at construction; ShouldShowStepsParousiologiou combines it with Anadromiko.Id.
    /// </summary>
    public bool ApoParousiologia { get; }

    #endregion Statics
    #region Dynamics
    /// <summary>
    /// Only stores the dependencies; nothing is loaded until InitData and InitializeAnadromiko are
    /// called.
    /// </summary>
    public AnadromikaStateService(
        AnadromikaHttpService anadromikaHttpService,
        PairsMisthodosiaHttpService pairsHttpService,
        MisthodosiaSignalrService misthodosiaSignalrService,
        ErgazomenosMisthodosiaHttpService ergazomenosHttpService,
        EidosMisthodosiasHttpService eidosMisthodosiasHttpService,
        NavigationManager navigationManager,
        IMisthodosiaAppStateService appStateSrv,
        bool apoParousiologia)
    {
        this.AnadromikaHttpService = anadromikaHttpService;
        this.PairsHttpService = pairsHttpService;
        this.MisthodosiaSignalrService = misthodosiaSignalrService;
        this.ErgazomenosHttpService = ergazomenosHttpService;
        this.EidosMisthodosiasHttpService = eidosMisthodosiasHttpService;
        this.NavigationManager = navigationManager;
        this.AppStateSrv = appStateSrv;
        this.ApoParousiologia = apoParousiologia;
    }

    public bool IsLoading { get; set; }
    #endregion

    #region Props
    public bool AnadromikoHasPlirwmes { get; set; }
    /// <summary>
    /// An OR, so either a new record or the AnaktithikanErgazomenoi state alone opens step 1,
    /// whatever the other state field holds.
    /// </summary>
    public bool Step1
    {
        get
        {
            return
                    Anadromiko.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Neos ||
                    Anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.AnaktithikanErgazomenoi;
        }
    }
    /// <summary>
    /// Both states must match, unlike Step1; a record still in Neos can never pass this gate.
    /// </summary>
    public bool Step2
    {
        get
        {
            return
                Anadromiko.KatastasiYpologismou == KatastasiYpologismouMisthodosias.EpikyrothikanOrganogramma &&
                Anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.EpikyrothikanErgazomenoi;
        }
    }
    public bool Step3
    {
        get
        {
            return
                Anadromiko.KatastasiYpologismou == KatastasiYpologismouMisthodosias.EpikyrothikanOrganogramma &&
                Anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.EpikyrothikanStoicheia;
        }
    }
    /// <summary>
    /// Only a record in state Neos counts as editable; every later state, including SeYpologismo,
    /// makes it read-only.
    /// </summary>
    public bool Editable
    {
        get
        {
            return Anadromiko.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Neos;
        }
    }
    /// <summary>
    /// Example: ApoParousiologia true and a new unsaved record with Id 0 gives true; once created,
    /// Id is the server's value and the steps hide.
    /// </summary>
    public bool ShouldShowStepsParousiologiou { get { return ApoParousiologia && Anadromiko.Id == 0; } }
    public List<Pair<int, string>> Typoi { get; set; }
    public List<Pair<int, string>> TypoiGiaParousiologia { get; set; }
    public List<Pair<string, string>> IkaTypoiApodoxon { get; set; }
    public List<EidosSymvasisBaseDto> EidosSymvasis { get; set; }
    public List<Pair<int, string>> EidosApasxolisis { get; set; }
    public List<Pair<int, string>> EidosErgazomenou { get; set; }
    public List<Pair<int, string>> OmadesMisthodosias { get; set; }
    public Subset<EidosMisthodosiasListDto> EidiMisthodosias { get; set; }
    public List<Pair<int, string>> TropoiYpologismouKratiseon { get; set; }
    public YpologismosAnadromikouProgressDto YpologismosAnadromikouProgress { get; set; }
    #endregion

    /// <summary>
    /// The three list calls are created when the list literal is built, so they run concurrently,
    /// and each LoadList assigns its property as soon as its own task finishes; EidiMisthodosias is
    /// fetched only after all three, capped at 100 items with no filters or sorts.
    /// </summary>
    public virtual async Task InitData()
    {
        var eidiMisthodosiasRequest = new SubsetRequest
        {
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>()
        };
        await Task.WhenAll(new List<Task>()
        {
            LoadList<Pair<string,string>>((lst) => IkaTypoiApodoxon = lst, PairsHttpService.GetIkaTypousApodoxwnKodikoiAsync()),
            LoadList <EidosSymvasisBaseDto>((lst) => EidosSymvasis = lst, this.PairsHttpService.GetEidiSymvasisBaseCached()),
            LoadList <Pair<int, string>>((lst) => OmadesMisthodosias = lst, PairsHttpService.GetOmadesYpologismouMisthodosiasAsync(false)),
        });
        EidiMisthodosias = await this.EidosMisthodosiasHttpService.GetListSubset(eidiMisthodosiasRequest);
        // If any link in the null-conditional chain is null, the comparison is false and the else
        // branch is taken.
        if (AppStateSrv?.HrisAppActivationStatus?.ParousiologioModuleStatus?.Status == ConsoleAppStatus.Active)
        {
            Typoi = EnumHelper.GetDescriptionsList<TyposAnadromikon>();
        }
        else
        {
            // Unlike the if branch, this call passes the one-item Yliko list to the helper.
            Typoi = EnumHelper.GetDescriptionsList<TyposAnadromikon>(new List<TyposAnadromikon>()
                                                                                        {
                                                                                            TyposAnadromikon.Yliko
                                                                                        }); ;
        }
        // Uses the same helper overload with the two Ergazomenos types, independent of the module
        // status.
        TypoiGiaParousiologia = EnumHelper.GetDescriptionsList<TyposAnadromikon>(new List<TyposAnadromikon>()
                                                                                        {
                                                                                            TyposAnadromikon.ErgazomenosMh
                                                                                           ,TyposAnadromikon.ErgazomenosMa
                                                                                        });
        EidosApasxolisis = EnumHelper.GetDescriptionsList<EidosApascholisis>();
        EidosErgazomenou = EnumHelper.GetDescriptionsList<EidosErgazomenou>();
        TropoiYpologismouKratiseon = EnumHelper.GetDescriptionsList<TroposYpologismouKratiseon>();
    }
    /// <summary>
    /// Id 0 means a new record; otherwise three awaited calls run in sequence.
    /// </summary>
    public async Task InitializeAnadromiko(int anadromikoId)
    {
        if (anadromikoId != 0)
        {
            // Anadromiko and SynolaAnadromikou are assigned even when a call returns null.
            var anadromiko = await AnadromikaHttpService.GetById(anadromikoId);
            var synola = await AnadromikaHttpService.GetSynolaAnadromikou(anadromikoId);
            Anadromiko = anadromiko;
            SynolaAnadromikou = synola;
            AnadromikoHasPlirwmes = await AnadromikaHttpService.GetAnadromikoPlirwmes(anadromikoId);

        }
        else
        {
            // SynolaAnadromikou and AnadromikoHasPlirwmes are not reset on this path, so they keep
            // whatever an earlier load set.
            Anadromiko = new AnadromikoDetailDto { KatastasiYpologismou = KatastasiYpologismouMisthodosias.Neos };
        }
    }
    /// <summary>
    /// A null response keeps the previous totals instead of clearing them.
    /// </summary>
    public async Task UpdateSynolaAnadromikou()
    {
        var synola = await AnadromikaHttpService.GetSynolaAnadromikou(Anadromiko.Id);
        if (synola is not null)
        {
            SynolaAnadromikou = synola;
        }
    }
    /// <summary>
    /// On a null result nothing changes and no navigation happens; on success the new Id forms the
    /// route, e.g. Id 42 goes to /m/anadromika/42.
    /// </summary>
    public async Task CreateAnadromiko(AnadromikoDetailDto dto)
    {
        var anadromiko = await AnadromikaHttpService.Create(dto);
        if (anadromiko is not null)
        {
            Anadromiko = anadromiko;
            NavigationManager.NavigateTo($"/m/anadromika/{Anadromiko.Id}");
        }
    }
    /// <summary>
    /// Same flow as CreateAnadromiko, with SelectedParousiologiaIds sent alongside the record.
    /// </summary>
    public async Task CreateAnadromikoMeParousiologia(AnadromikoDetailDto dto)
    {
        var requestDto = new CreateAnadromikoMeParousiologiaRequestDto()
        {
            Anadromiko = dto,
            ParousiologiaIds = SelectedParousiologiaIds
        };
        var anadromiko = await AnadromikaHttpService.CreateAnadromikoMeParousiologia(requestDto);
        if (anadromiko is not null)
        {
            Anadromiko = anadromiko;
            NavigationManager.NavigateTo($"/m/anadromika/{Anadromiko.Id}");
        }
    }
    /// <summary>
    /// The server's returned copy replaces the local one; a null result leaves Anadromiko
    /// untouched.
    /// </summary>
    public async Task UpdateAnadromiko(AnadromikoDetailDto dto)
    {
        var anadromiko = await AnadromikaHttpService.Update(dto);
        if (anadromiko is not null)
        {
            Anadromiko = anadromiko;
        }
    }
    /// <summary>
    /// Only dto.Id is used; on success the state is set locally to Oloklirothike instead of being
    /// reloaded from the server.
    /// </summary>
    public async Task UnlockAnadromiko(AnadromikoDetailDto dto)
    {
        IsLoading = true;
        var success = await AnadromikaHttpService.UnlockAnadromiko(dto.Id);
        if (success)
        {
            Anadromiko.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Oloklirothike;
        }
        IsLoading = false;
    }
    /// <summary>
    /// An unsaved record with Id 0 sends no delete, but navigation back to the list still happens.
    /// </summary>
    public async Task DeleteAnadromiko()
    {
        if (Anadromiko.Id > 0)
        {
            await AnadromikaHttpService.Delete(Anadromiko.Id);
        }
        NavigationManager.NavigateTo($"/m/anadromika");
    }

    #region Ypologismos
    /// <summary>
    /// Clearing the progress first drops any earlier run's progress before the gate is checked.
    /// </summary>
    public async Task OnAnaktisiErgazomenonClicked()
    {
        YpologismosAnadromikouProgress = null;
        if (Step1)
        {
            // Set before the start call, so once this step has started KatastasiYpologismou is no
            // longer Neos.
            Anadromiko.KatastasiYpologismou = KatastasiYpologismouMisthodosias.SeYpologismo;
            // Copies the record's period, types, groups and organisation-chart filters into the
            // request sent to the server.
            var request = new YpologismosAnadromikouRequestDto()
            {
                AnadromikoId = Anadromiko.Id,
                Typos = Anadromiko.Typos,
                ImerominiaApo = Anadromiko.ImerominiaApo,
                ImerominiaEos = Anadromiko.ImerominiaEos,
                EidosSymvasis = Anadromiko.EidosSymvasis,
                EidosApasxolisis = Anadromiko.EidosApasxolisis,
                EidosErgazomenou = Anadromiko.EidosErgazomenou,
                EidiMisthodosias = Anadromiko.EidiMisthodosias,
                OmadesMisthodosias = Anadromiko.OmadesMisthodosias,
                Organogrammata = Anadromiko.Organogrammata,
                OrganogrammaMonades = Anadromiko.OrganogrammaMonades,
                OrganogrammaErgazomenoi = Anadromiko.OrganogrammaErgazomenoi,
                OrganogrammaMeYpagomenesMonades = Anadromiko.OrganogrammaMeYpagomenesMonades,
            };
            await MisthodosiaSignalrService.StartAnaktisiErgazomenonAnadromikouAsync(request);
            // Created only after the start call returns; YpologismosCompleted false marks a run in
            // progress for AmadromikoId.
            YpologismosAnadromikouProgress = new YpologismosAnadromikouProgressDto
            {
                AmadromikoId = Anadromiko.Id,
                YpologismosCompleted = false
            };
        }
    }
    /// <summary>
    /// The callback runs only when the server returns a dto and the caller supplied a delegate.
    /// </summary>
    public async Task OnUndoAnaktisiErgazomenonClicked(EventCallback undoAnaktisiErgazomenonClicked)
    {
        YpologismosAnadromikouProgress = null;
        var dto = await AnadromikaHttpService.UndoEpilogiErgazomenon(Anadromiko.Id);
        if (dto is not null)
        {
            // Both states come from the server, so the Step gates reflect the undo without a
            // reload.
            Anadromiko.KatastasiYpologismou = dto.KatastasiYpologismou;
            Anadromiko.KatastasiAnadromikou = dto.KatastasiAnadromikou;
            if (undoAnaktisiErgazomenonClicked.HasDelegate)
            {
                await undoAnaktisiErgazomenonClicked.InvokeAsync();
            }
        }
    }
    public async Task OnEpilogiStoicheionClicked()
    {
        YpologismosAnadromikouProgress = null;
        // ChirokinitoAnadromiko bypasses the Step2 gate.
        if (Step2 || Anadromiko.ChirokinitoAnadromiko)
        {
            Anadromiko.KatastasiYpologismou = KatastasiYpologismouMisthodosias.SeYpologismo;
            await MisthodosiaSignalrService.StartCreateAnadromikaStoicheiaSynolaAsync(Anadromiko.Id);
            YpologismosAnadromikouProgress = new YpologismosAnadromikouProgressDto
            {
                AmadromikoId = Anadromiko.Id,
                YpologismosCompleted = false
            };
        }
    }
    /// <summary>
    /// Same pattern as OnUndoAnaktisiErgazomenonClicked, for the data-selection step.
    /// </summary>
    public async Task OnUndoEpilogiStoicheionClicked(EventCallback undoEpilogiStoicheionClicked)
    {
        YpologismosAnadromikouProgress = null;
        var dto = await AnadromikaHttpService.UndoEpilogiStoicheion(Anadromiko.Id);
        if (dto is not null)
        {
            Anadromiko.KatastasiYpologismou = dto.KatastasiYpologismou;
            Anadromiko.KatastasiAnadromikou = dto.KatastasiAnadromikou;
            if (undoEpilogiStoicheionClicked.HasDelegate)
            {
                await undoEpilogiStoicheionClicked.InvokeAsync();
            }
        }
    }
    public async Task OnYpologismosAnadromikonClicked()
    {
        YpologismosAnadromikouProgress = null;
        // A manual run may be calculated without passing the Step3 gate.
        if (Step3 || Anadromiko.ChirokinitoAnadromiko)
        {
            Anadromiko.KatastasiYpologismou = KatastasiYpologismouMisthodosias.SeYpologismo;
            // Clearing KatastasiAnadromikou to null makes Step2 and Step3 false while the
            // calculation runs.
            Anadromiko.KatastasiAnadromikou = null;
            await MisthodosiaSignalrService.StartYpologismosAnadromikonAsync(Anadromiko.Id);
            YpologismosAnadromikouProgress = new YpologismosAnadromikouProgressDto
            {
                AmadromikoId = Anadromiko.Id,
                YpologismosCompleted = false
            };
        }
    }
    /// <summary>
    /// Same pattern as the other undo methods, for the calculation step.
    /// </summary>
    public async Task OnUndoYpologismosClicked(EventCallback undoYpologismosClicked)
    {
        YpologismosAnadromikouProgress = null;
        var dto = await AnadromikaHttpService.UndoYpologismos(Anadromiko.Id);
        if (dto is not null)
        {
            Anadromiko.KatastasiYpologismou = dto.KatastasiYpologismou;
            Anadromiko.KatastasiAnadromikou = dto.KatastasiAnadromikou;
            if (undoYpologismosClicked.HasDelegate)
            {
                await undoYpologismosClicked.InvokeAsync();
            }
        }
    }

    /// <summary>
    /// Runs the three steps back to back. Each start method only checks its own gate, and the
    /// second and third accept a manual run regardless of Step2 and Step3, so a step whose gate fails is skipped
    /// silently while later ones may still start. The start calls are awaited, but that only covers
    /// sending the request, not the server finishing the step.
    /// </summary>
    public async Task OnYpologismosChirokinitoClicked()
    {
        await OnAnaktisiErgazomenonClicked();
        // If the previous call started, KatastasiYpologismou is now SeYpologismo, so Step2 is
        // false and only ChirokinitoAnadromiko lets this step start; the same holds for Step3 on
        // the next line.
        await OnEpilogiStoicheionClicked();
        await OnYpologismosAnadromikonClicked();
    }
    /// <summary>
    /// Undoes the steps in reverse order of the run.
    /// </summary>
    public async Task OnUndoChirokinitoClicked(EventCallback undoYpologismosClicked)
    {
        // Passing default gives an EventCallback with no delegate, so the first two undos notify
        // nobody and the caller's callback fires at most once, after the last undo succeeds.
        await OnUndoYpologismosClicked(default);
        await OnUndoEpilogiStoicheionClicked(default);
        await OnUndoAnaktisiErgazomenonClicked(undoYpologismosClicked);
    }
    #endregion
    /// <summary>
    /// Awaits a task that was already started and passes its result to the setter; a failure
    /// propagates to the Task.WhenAll in InitData.
    /// </summary>
    private async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
    {
        onloaded(await loadMethod);
    }

    /// <summary>
    /// Both ids are stored before the await, so they stay set even if the snapshot request fails.
    /// </summary>
    internal async Task EditErgaszomenosAnadromiko(int ergazomenosId, int anadromikoErgazomenosId)
    {
        SelectedErgazomenosId = ergazomenosId;
        SelectedAnadromikoErgazomenosId = anadromikoErgazomenosId;
        // The snapshot is requested as of DateTime.Now, the local current time, not a date taken
        // from the Anadromiko.
        var ergazomenosDto = await ErgazomenosHttpService.GetErgazomenosMisthodosiaSnapshot(new ErgazomenosWithDateRequest()
        {
            ErgazomenosId = ergazomenosId,
            ImerominiaPouAfora = DateTime.Now
        });
        SelectedErgazomenos = ergazomenosDto;
    }
}
