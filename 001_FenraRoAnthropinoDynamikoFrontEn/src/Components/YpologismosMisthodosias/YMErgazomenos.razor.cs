/*
 * Loads the calculation entries of one employee and lets the user edit their calculated items,
 * recalculate, save, print and email receipts. InitModel fills ListModel, Model, Prokatavoles and
 * the calculation header. In the stored view it fetches every entry for YpologismosId and
 * ErgazomenosId; in the draft view, chosen by a non-null ProxeirosYpologismosMisthodosiasRequest,
 * it computes a single entry. The toolbar menus are built from ListModel afterwards, so InitModel
 * must finish first. Item edits collect in EditedStoicheia, which is sent with the next
 * recalculate or save, and totals are recomputed after each change. Emailing goes through SignalR:
 * subscribe, join the group, start, then DisposeAsync leaves the group once progress reports
 * Completed.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Dtos.Ypologismos;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using Action = System.Action;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class YMErgazomenos : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Every load, recalculate and save goes through this service, and it is dereferenced with !,
    /// so injection is a precondition.
    /// </summary>
    [Inject] public YpologismosMisthodosiasHttpService? YpologismosMisthodosiasHttpservice { get; set; }
    [Inject] public IToaster? Toaster { get; set; }
    [Inject] private IMisthodosiaAppStateService? _misthodosiaAppStateService { get; set; }
    [Inject] public MisthodosiaSignalrService? MisthodosiaSignalrService { get; set; }

    [Parameter] public bool IsAnadromikoView { get; set; }
    /// <summary>
    /// When true, IsYpologismosEditable is false whatever the calculation state.
    /// </summary>
    [Parameter] public bool IsMyMisthodosiaView { get; set; }
    /// <summary>
    /// Together with ErgazomenosId this selects the stored entries to load, and it builds the
    /// summary receipt route and email request.
    /// </summary>
    [Parameter] public int YpologismosId { get; set; }
    [Parameter] public int ErgazomenosId { get; set; }
    /// <summary>
    /// A non-null value switches the component to the draft view (IsErgazomenosView): one entry is
    /// computed from this request, nothing stored is loaded, and no toolbar menus are built.
    /// </summary>
    [Parameter] public QuickProxeirosYpologismosMisthodosiasRequestDto? ProxeirosYpologismosMisthodosiasRequest { get; set; }

    /// <summary>
    /// Raised after a successful save with the request that was sent, after ListModel and Model
    /// already hold the saved entry.
    /// </summary>
    [Parameter]
    public EventCallback<YpologismosMisthodosiasErgazomenosEditRequest> OnMisthodosiaErgazomenosChange { get; set; }

    /// <summary>
    /// Holds the employee's entries for this calculation; entries with AnadromikoErgazomenosId set
    /// are numbered separately in the menus and receive no advances in FillSynolaToModel.
    /// </summary>
    public List<YpologismosMisthodosiasErgazomenosDetailDto> ListModel { get; set; } = new();

    /// <summary>
    /// The entry being edited; InitModel picks the first entry without AnadromikoErgazomenosId,
    /// else the first entry at all.
    /// </summary>
    public YpologismosMisthodosiasErgazomenosDetailDto? Model { get; set; }

    /// <summary>
    /// Loaded only in the stored view; its Poso sum is subtracted in SynoloPliroteo and copied onto
    /// the entry without AnadromikoErgazomenosId.
    /// </summary>
    public List<ProkatavoliDto> Prokatavoles { get; set; } = new();

    /// <summary>
    /// Starts true so the first render happens in the loading state before InitModel completes.
    /// </summary>
    public bool IsLoading { get; set; } = true;
    public YpologismosMisthodosiasDto? YpologismosMisthodosias { get; set; }
    public EidosMisthodosiasIstorikoDto? EidosMisthodosiasIstoriko { get; set; }

    /// <summary>
    /// Pending user edits sent as EditedStoicheia in each recalculate or save request; after load
    /// or save it is rebuilt from the items the server flags with PosoTropoiimenoApoXristi.
    /// </summary>
    public List<YpologismenoStoicheioMisthodosiasDto> EditedStoicheia { get; set; } = new();

    /// <summary>
    /// Toggled rather than set by the open and close methods, so each open must be matched by
    /// exactly one close.
    /// </summary>
    public bool IsEditFormaModalOpen { get; set; }

    public bool IsEidikiFormaModalOpen { get; set; }

    /// <summary>
    /// True only when the loaded calculation has EidosMisthodosiasKodikosTaldevel equal to 3; false
    /// while no calculation is loaded, including the whole draft view.
    /// </summary>
    public bool IsYpologismosAstheneias =>
        YpologismosMisthodosias is { EidosMisthodosiasKodikosTaldevel: 3 };

    public bool IsErgazomenosView => ProxeirosYpologismosMisthodosiasRequest != null;

    /// <summary>
    /// Editing needs the non-personal view, a loaded calculation, a Model without
    /// AnadromikoErgazomenosId, and one of the four listed Katastasi values; any other state makes
    /// the entry read-only.
    /// </summary>
    public bool IsYpologismosEditable =>
        !IsMyMisthodosiaView && YpologismosMisthodosias != null && Model?.AnadromikoErgazomenosId is null &&
        YpologismosMisthodosias.Katastasi
            is KatastasiYpologismouMisthodosias.PrinEpalitheysi
            or KatastasiYpologismouMisthodosias.EpistrofaForminga
            or KatastasiYpologismouMisthodosias.FormingaKliraothike
            or KatastasiYpologismouMisthodosias.ProxeirosYpologismos;

    /// <summary>
    /// The first day of the calculation's month, e.g. Minas 3 gives day 1 of month 3 of Etos;
    /// without a month or a loaded calculation it falls back to the current date and time.
    /// </summary>
    public DateTime CalendarDate =>
        YpologismosMisthodosias is { Minas: not null }
            ? new DateTime(YpologismosMisthodosias.Etos, YpologismosMisthodosias.Minas.Value, 1)
            : DateTime.Now;

    /// <summary>
    /// Shared by the item edit modal and the special form modal: set when either opens, read by the
    /// change handlers, and cleared when the modal closes or saves.
    /// </summary>
    public YpologismenoStoicheioMisthodosiasExtendedDto? SelectedYpologismenoStoicheioMisthodosias { get; set; }

    public bool IsApodeixiSendEmailProgressModalOpen { get; set; } = false;

    public bool IsApodeixiSendEmailConfirmationModalOpen { get; set; } = false;

    public string ApodeixiSendEmailTiltle { get; set; }

    /// <summary>
    /// Set by the menu click handlers: either one entry id, or the calculation id plus employee id
    /// for the summary receipt.
    /// </summary>
    public YpologismosMisthodosiasBasicRequest? ApostoliApodeixisPliromisRequest { get; set; } = null;

    /// <summary>
    /// A non-empty value means the component is in a SignalR group and subscribed to progress;
    /// DisposeAsync uses it to decide whether to leave.
    /// </summary>
    public string SignaLRGroupName { get; set; }

    /// <summary>
    /// The latest progress message from the send, replaced on each event.
    /// </summary>
    public SendEmailProgressDto? SendEmailProgressDto { get; set; }

    /// <summary>
    /// These totals span every entry in ListModel, main and others together, not Model alone.
    /// </summary>
    public decimal SynolaApodoxwn =>
        ListModel
            .SelectMany(yme => yme.YpologismenaStoicheia)
            .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi)
            .Sum(ys => ys.Poso);

    public decimal SynolaErgodotikwnEisforwn =>
        ListModel
        .SelectMany(yme => yme.YpologismenaStoicheia)
        .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Ergodotiki)
        .Sum(ys => ys.Poso);

    public decimal SynolaKratisewn =>
        ListModel
        .SelectMany(yme => yme.YpologismenaStoicheia)
        .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Kratisi)
        .Sum(ys => ys.Poso);

    public decimal SynolaDaneiwn =>
        ListModel
        .SelectMany(yme => yme.YpologismenaStoicheia)
        .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Daneio)
        .Sum(ys => ys.Poso);

    public decimal SynolaForwn =>
        ListModel
        .SelectMany(yme => yme.YpologismenaStoicheia)
        .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Foros)
        .Sum(ys => ys.Poso);

    /// <summary>
    /// Zero when there are no advances, which is always the case in the draft view, since only
    /// InitModel's stored path fills Prokatavoles.
    /// </summary>
    public decimal PosoProkatavolon => Prokatavoles.Sum(pr => pr.Poso);

    /// <summary>
    /// Employer contributions are not subtracted; e.g. earnings 1000, deductions 150, loans 50,
    /// taxes 100 and advances 200 give 500.
    /// </summary>
    public decimal SynoloPliroteo => SynolaApodoxwn - SynolaKratisewn - SynolaDaneiwn - SynolaForwn - PosoProkatavolon;

    /// <summary>
    /// Filled by InitReports and InitActions and dereferenced with !, so in the stored view it must
    /// be cascaded from a parent.
    /// </summary>
    [CascadingParameter] public ModalToolbarItems? ModalToolbarItems { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await InitModel();

        if (!IsErgazomenosView)
        {
            // Menus are built only after InitModel because their entries and titles come from
            // ListModel and the calculation header.
            InitReports();
            InitActions();
        }

        // Each entry's items are put into display order after loading.
        SortStoicheiaByDefaultSort();
    }

    /// <summary>
    /// Lets a parent rerun the full load and menu build, e.g. to refresh after external changes.
    /// </summary>
    public async Task OnInitializedPublic()
    {
        await OnInitializedAsync();
    }

    private async Task InitModel()
    {
        // Set again here because OnInitializedPublic can rerun the load after the first render.
        IsLoading = true;
        if (IsErgazomenosView)
        {
            // Draft view: the server computes one entry from the request and nothing is persisted.
            var misthodosia =
                await YpologismosMisthodosiasHttpservice!.CalculateProxeiriMisthodosiaAsync(
                    ProxeirosYpologismosMisthodosiasRequest!);

            // On a null result ListModel and Model keep their previous values.
            if (misthodosia != null)
            {
                ListModel = new List<YpologismosMisthodosiasErgazomenosDetailDto>
                {
                    misthodosia
                };
                Model = misthodosia;
                FillSynolaToModel();
            }
        }
        else
        {
            // Stored view: one call returns both the entries and the advances for this employee.
            var ypologismouErgazomenou =
                await YpologismosMisthodosiasHttpservice!.GetYpologismousErgazomenouByErgazomenosId(YpologismosId,
                    ErgazomenosId);

            ListModel = ypologismouErgazomenou.YpologismosMisthodosiasList;

            // Entries with AnadromikoErgazomenosId are skipped so Model prefers the main entry.
            Model = ListModel.FirstOrDefault(yme => !yme.AnadromikoErgazomenosId.HasValue);

            Prokatavoles = ypologismouErgazomenou.ProkatavolesList;

            // The header is fetched after the entries; the history lookup below and
            // IsYpologismosEditable both depend on it.
            YpologismosMisthodosias =
                await YpologismosMisthodosiasHttpservice.GetYpologismosMisthodosiasById(YpologismosId);

            // Runs after Prokatavoles is assigned, because it copies PosoProkatavolon onto the
            // main entry.
            FillSynolaToModel();

            EidosMisthodosiasIstoriko =
                await YpologismosMisthodosiasHttpservice.GetIstorikoOnDate(YpologismosMisthodosias.EidosMisthodosiasId,
                    YpologismosMisthodosias.ImerominiaApo);

            // Fallback for a list whose entries all carry AnadromikoErgazomenosId.
            if (Model == null) Model = ListModel.FirstOrDefault();
        }

        // Model must be set by this point in both views, since its items are read without a null
        // check.
        var editedStoicheia = Model.YpologismenaStoicheia
            .Where(yms => yms.PosoTropoiimenoApoXristi)
            .ToList();

        // The JSON round trip gives EditedStoicheia new objects, so editing them does not change
        // the items displayed in Model.
        EditedStoicheia =
            JsonConvert.DeserializeObject<List<YpologismenoStoicheioMisthodosiasDto>>(
                JsonConvert.SerializeObject(editedStoicheia))!;

        IsLoading = false;
    }

    /// <summary>
    /// Recalculates one entry through the draft endpoint without persisting it.
    /// CloseEidikiFormaModal passes clearEditedStoicheia false to keep pending edits. Being async
    /// void, callers resume at the first await and exceptions are not returned to them.
    /// </summary>
    public async void OnCalculate(YpologismosMisthodosiasErgazomenosDetailDto ymeDetail,
        bool clearEditedStoicheia = true)
    {
        IsLoading = true;

        // Clearing happens before the request is built, so with the default the request carries an
        // empty edit list.
        if (clearEditedStoicheia)
        {
            EditedStoicheia = new List<YpologismenoStoicheioMisthodosiasDto>();
        }

        var ypologismosRequest = GetYpologismosRequestDto(ymeDetail);

        try
        {
            var updatedYme = await YpologismosMisthodosiasHttpservice!.YpologismoMisthodosiasErgazomenosProxeirosYpologismos(ypologismosRequest);

            // When the recalculated entry is Model, Model and its ListModel entry are replaced in place.
            if (ymeDetail.Id == Model!.Id)
            {
                Model = updatedYme;
                ListModel = ListModel.Select(itm => itm.Id == ymeDetail.Id ? updatedYme! : itm).ToList();
            }
            else
            {
                // An entry other than Model is removed and the new copy appended, so it moves to
                // the end of ListModel.
                ListModel = ListModel.Where(itm => !(itm.Id == ymeDetail.Id)).ToList();
                ListModel.Add(updatedYme!);
            }

            // Recomputed entries arrive from the server, so they are sorted and their totals
            // refilled before rendering.
            SortStoicheiaByDefaultSort();
            FillSynolaToModel();
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            // Runs on failure as well, so the loading state is reset even when the call throws.
            IsLoading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Persists one entry with CalculateStoicheia set, replaces it in ListModel, reloads pending
    /// edits from the server's flagged items and then notifies the parent.
    /// </summary>
    public async void OnSaveClicked(YpologismosMisthodosiasErgazomenosDetailDto ymeDetail)
    {
        IsLoading = true;

        var dto = GetYpologismosRequestDto(ymeDetail);

        try
        {
            dto.CalculateStoicheia = true;

            // The request already holds a reference to the previous list, so replacing the
            // property here does not empty what is sent.
            EditedStoicheia = new List<YpologismenoStoicheioMisthodosiasDto>();

            var ympm = await YpologismosMisthodosiasHttpservice!.UpdateYpologismoMisthodosiasErgazomenos(dto);

            // Model is swapped only when the saved entry is Model; in either case the list entry
            // is removed and the saved copy appended at the end.
            if (ymeDetail.Id == Model!.Id)
            {
                Model = ympm;
            }

            ListModel = ListModel.Where(itm => !(itm.Id == ymeDetail.Id)).ToList();
            ListModel.Add(ympm);

            // Server-side flagged items become the new pending edits, copied by the same JSON
            // round trip as in InitModel.
            var editedStoicheia = ympm.YpologismenaStoicheia
                .Where(yms => yms.PosoTropoiimenoApoXristi)
                .ToList();

            EditedStoicheia =
                JsonConvert.DeserializeObject<List<YpologismenoStoicheioMisthodosiasDto>>(
                    JsonConvert.SerializeObject(editedStoicheia))!;

            // The parent receives the request that was sent, not the saved entry.
            await OnMisthodosiaErgazomenosChange.InvokeAsync(dto);

            SortStoicheiaByDefaultSort();
            FillSynolaToModel();
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            IsLoading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Saves the item from the edit modal. If the owning entry (Model or one found in ListModel by
    /// YpologismosMisthodosiasErgazomenosId) has AnadromikoErgazomenosId, the server returns the
    /// new Poso at once; otherwise the item is queued in EditedStoicheia.
    /// </summary>
    public async void OnSaveEditedStoicheio()
    {
        var gonikoId = false;

        if (Model!.Id == SelectedYpologismenoStoicheioMisthodosias!.YpologismosMisthodosiasErgazomenosId)
        {
            gonikoId = Model!.AnadromikoErgazomenosId.HasValue;
        }
        else if (ListModel != null)
        {
            var ympm = ListModel.FirstOrDefault(x =>
                x.Id == SelectedYpologismenoStoicheioMisthodosias.YpologismosMisthodosiasErgazomenosId);

            if (ympm != null)
            {
                gonikoId = ympm.AnadromikoErgazomenosId.HasValue;
            }
        }

        // gonikoId stays false when the owning entry is found nowhere, so such an item falls to
        // the queued branch.
        if (gonikoId)
        {
            var ys = SelectedYpologismenoStoicheioMisthodosias;

            // ys and the selected item are the same object, so the returned Poso shows directly on
            // it.
            ys.Poso =
                await YpologismosMisthodosiasHttpservice!.UpdatePosoYpologismenouStoicheiouPliromisAnadromikou(
                    SelectedYpologismenoStoicheioMisthodosias);
        }
        else
        {
            // An earlier edit counts as the same item when EidosSymvasisStoicheioMisthodosiasId
            // matches and ImerominiaApo falls on the same date, time ignored.
            var existingStoicheio =
                EditedStoicheia.FirstOrDefault(x =>
                    x.EidosSymvasisStoicheioMisthodosiasId ==
                    SelectedYpologismenoStoicheioMisthodosias!
                        .EidosSymvasisStoicheioMisthodosiasId
                    && x.ImerominiaApo.Date ==
                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaApo
                        .Date);

            if (existingStoicheio != null)
            {
                EditedStoicheia.Remove(existingStoicheio);
            }

            // Adds the selected object itself, so changes made to it later also show in the
            // pending list.
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }

        // The selection is cleared and the modal toggled closed before the totals are recomputed
        // for Model only.
        SelectedYpologismenoStoicheioMisthodosias = null;
        IsEditFormaModalOpen = !IsEditFormaModalOpen;
        RecalculateSynola();
        StateHasChanged();
    }

    public void OpenStoicheioEditModal(
        YpologismenoStoicheioMisthodosiasExtendedDto ypologismenoStoicheioMisthodosias)
    {
        SelectedYpologismenoStoicheioMisthodosias = ypologismenoStoicheioMisthodosias;
        // Toggles rather than sets, relying on the modal being closed when this runs.
        IsEditFormaModalOpen = !IsEditFormaModalOpen;

        StateHasChanged();
    }

    public void CloseStoicheioEditModal()
    {
        SelectedYpologismenoStoicheioMisthodosias = null;
        IsEditFormaModalOpen = !IsEditFormaModalOpen;
        StateHasChanged();
    }

    /// <summary>
    /// Builds one send entry per ListModel entry plus a summary entry when more than one entry has
    /// items. Titles are numbered only for entries with AnadromikoErgazomenosId: a main entry with
    /// two others gives the EidosMisthodosiasPerigrafi title, then 1 and 2; a single entry gets the
    /// plain title.
    /// </summary>
    private void InitActions()
    {
        // A missing list disables the menu; clearing first keeps repeated init calls from
        // duplicating entries.
        if (ModalToolbarItems!.ActionItems == null) return;

        ModalToolbarItems.ActionItems.Clear();

        var apostoliApodeixisMenu = new ActionMenuItem
        {
            Section = "ΕΝΕΡΓΕΙΕΣ",
            SubSectionList = new List<ActionMenuItem>()
        };

        var c = 0;
        foreach (var ypologismosMisthodosiasErgazomenos in ListModel)
        {
            var titleApodeixisPliromis = "";
            if (ListModel.Count > 1)
            {
                if (!ypologismosMisthodosiasErgazomenos.AnadromikoErgazomenosId.HasValue)
                {
                    titleApodeixisPliromis = $"Αποστολή Απόδειξης Πληρωμής για {YpologismosMisthodosias!.EidosMisthodosiasPerigrafi}";
                }
                else
                {
                    titleApodeixisPliromis = $"Αποστολή Απόδειξης Πληρωμής για Αναδρομικό {++c}";
                }
            }
            else
            {
                titleApodeixisPliromis = "Αποστολή Απόδειξης Πληρωμής";
            }

            // The foreach variable and the title are fresh on each iteration, so each click
            // handler captures its own entry id and title.
            apostoliApodeixisMenu.SubSectionList.Add(new ActionMenuItem
            {
                Section = titleApodeixisPliromis,
                OnItemClicked = _ => { OnApostoliEmailYpologismosMisthodosiasErgazomenosIdClicked(ypologismosMisthodosiasErgazomenos.Id, titleApodeixisPliromis); },
                IconClass = "fas fa-paper-plane"
            });
        }

        // Entries with no items are not counted, so two entries where one is empty produce no
        // summary option.
        var ympmWithStoicheia = ListModel.Count(l => l.YpologismenaStoicheia.Any());

        if (ympmWithStoicheia > 1)
        {
            var titleSygkentrotiki = "Αποστολή Συγκεντρωτικής Απόδειξης Πληρωμής";

            apostoliApodeixisMenu.SubSectionList.Add(new ActionMenuItem
            {
                Section = titleSygkentrotiki,
                OnItemClicked = _ => { OnApostoliEmailSygkentrotikisClicked(YpologismosId, ErgazomenosId, titleSygkentrotiki); },
                IconClass = "fas fa-paper-plane"
            });
        }

        ModalToolbarItems.ActionItems.Add(apostoliApodeixisMenu);
    }



    /// <summary>
    /// Mirrors InitActions for printing: same titles and numbering, but each entry opens a receipt
    /// page routed by its Id instead of sending an email.
    /// </summary>
    private void InitReports()
    {
        if (ModalToolbarItems!.ReportItems == null) return;

        ModalToolbarItems.ReportItems.Clear();

        var reportMenu = new ReportMenuItem
        {
            Section = "ΕΚΤΥΠΩΣΕΙΣ",
            SubSectionList = new List<ReportMenuItem>()
        };

        var c = 0;
        foreach (var ypologismosMisthodosiasErgazomenos in ListModel)
        {
            var reportDescription = "";
            if (ListModel.Count > 1)
            {
                if (!ypologismosMisthodosiasErgazomenos.AnadromikoErgazomenosId.HasValue)
                {
                    reportDescription =
                        $"Εκτύπωση Απόδειξης Πληρωμής {YpologismosMisthodosias!.EidosMisthodosiasPerigrafi}";
                }
                else
                {
                    reportDescription = $"Εκτύπωση Απόδειξης Πληρωμής Αναδρομικού {++c}";
                }
            }
            else
            {
                reportDescription = "Εκτύπωση Απόδειξης Πληρωμής";
            }

            reportMenu.SubSectionList.Add(new ReportMenuItem
            {
                Section = reportDescription,
                Page = $"/MisthodosiaViewReports/ApodeixiPliromisErgazomenou/{ypologismosMisthodosiasErgazomenos.Id}"
            });
        }

        var ympmWithStoicheia = ListModel.Count(l => l.YpologismenaStoicheia.Any());

        // The summary page is routed by calculation and employee, so it covers every entry of that
        // pair rather than one Id.
        if (ympmWithStoicheia > 1)
        {
            reportMenu.SubSectionList.Add(new ReportMenuItem
            {
                Section = "Εκτύπωση Συγκεντρωτικής Απόδειξης Πληρωμής",
                Page = $"/MisthodosiaViewReports/SygkentrotikiApodeixiPliromisErgazomenou/{YpologismosId}/{ErgazomenosId}"
            });
        }

        ModalToolbarItems.ReportItems.Add(reportMenu);
    }

    /// <summary>
    /// Only opens the confirmation modal and records what to send; sending starts in
    /// OnApostoliEmailApodeixeisConfirmed.
    /// </summary>
    private void OnApostoliEmailYpologismosMisthodosiasErgazomenosIdClicked(int ypologismosMisthodosiasErgazomenosId, string apostoliEmailTitle)
    {
        IsApodeixiSendEmailConfirmationModalOpen = true;
        ApodeixiSendEmailTiltle = apostoliEmailTitle;
        ApostoliApodeixisPliromisRequest = new YpologismosMisthodosiasBasicRequest
        {
            YpologismosMisthodosiasErgazomenosId = ypologismosMisthodosiasErgazomenosId
        };
    }

    /// <summary>
    /// The summary request carries the calculation and employee ids and no entry id.
    /// </summary>
    private void OnApostoliEmailSygkentrotikisClicked(int ypologismosMisthodosiasId, int ergazomenosId, string apostoliEmailTitle)
    {
        IsApodeixiSendEmailConfirmationModalOpen = true;
        ApodeixiSendEmailTiltle = apostoliEmailTitle;
        ApostoliApodeixisPliromisRequest = new YpologismosMisthodosiasBasicRequest
        {
            YpologismosMisthodosiasId = ypologismosMisthodosiasId,
            ErgazomenosId = ergazomenosId
        };
    }

    /// <summary>
    /// The handler is attached and the group joined before the send starts, so progress raised
    /// after the start reaches OnSendEmailsProgressed. ApostoliApodeixisPliromisRequest must be set
    /// by a menu click first.
    /// </summary>
    private async Task OnApostoliEmailApodeixeisConfirmed()
    {
        IsApodeixiSendEmailConfirmationModalOpen = false;

        // The group name comes from the request, so single and summary sends listen on their own
        // groups.
        SignaLRGroupName = ApostoliApodeixisPliromisRequest!.GetEmailApodeixisPliromisNotificationGroup();

        MisthodosiaSignalrService!.OnApostoliEmailApodeixisPliromisErgazomenouProgressed += OnSendEmailsProgressed;
        await MisthodosiaSignalrService.JoinGroupAsync(SignaLRGroupName);

        await MisthodosiaSignalrService.StartApostoliEmailApodeixisPliromisErgazomenou(ApostoliApodeixisPliromisRequest);
        // The progress modal also opens from the handler when a Started event arrives first.
        IsApodeixiSendEmailProgressModalOpen = true;
    }

    /// <summary>
    /// Runs on each progress event. On Completed it calls DisposeAsync to leave the group and
    /// detach itself, then clears the request and group name so a later DisposeAsync returns early.
    /// </summary>
    private async void OnSendEmailsProgressed(object? sender, SendEmailProgressDto e)
    {
        SendEmailProgressDto = e;

        if (SendEmailProgressDto.Started && !IsApodeixiSendEmailProgressModalOpen)
        {
            IsApodeixiSendEmailProgressModalOpen = true;
        }

        if (SendEmailProgressDto.Completed)
        {
            await DisposeAsync();
            ApostoliApodeixisPliromisRequest = null;
            SignaLRGroupName = "";
        }

        StateHasChanged();
    }

    /// <summary>
    /// Selects the item and toggles the special form modal; the change handlers below write into
    /// this same object.
    /// </summary>
    public void OpenEidikiFormaModal(YpologismenoStoicheioMisthodosiasExtendedDto ypologismenoStoicheioMisthodosias)
    {
        SelectedYpologismenoStoicheioMisthodosias = ypologismenoStoicheioMisthodosias;

        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;

        StateHasChanged();
    }

    /// <summary>
    /// Zeroes the overtime or hourly minutes of the selected item's form data, leaving other data
    /// types unchanged, then discards every pending edit, not just those of this item.
    /// </summary>
    public void ClearEidikiFormaModal()
    {
        if (SelectedYpologismenoStoicheioMisthodosias!.DedomenaEidikisFormasYpologismou is
            DedomenaFormasYpologismouYperoriasDto dedomenaYperorias)
        {
            dedomenaYperorias.YpologismoiYperorias.ForEach(x => x.LeptaYperorias = 0);
        }
        else if (SelectedYpologismenoStoicheioMisthodosias!.DedomenaEidikisFormasYpologismou is
                 DedomenaFormasYpologismouOromisthionDto dedomenaOromisthion)
        {
            dedomenaOromisthion.AnalisiOronErgasias.ForEach(x => x.LeptaErgasias = 0);
        }

        EditedStoicheia = new List<YpologismenoStoicheioMisthodosiasDto>();
        SelectedYpologismenoStoicheioMisthodosias = null;
        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;

        StateHasChanged();
    }

    /// <summary>
    /// Closes the special form and, when editable and the data is not tax form data, recalculates
    /// the entry while keeping pending edits. OnCalculate builds its request before its first
    /// await, so clearing the selection afterwards does not change what is sent.
    /// </summary>
    public void CloseEidikiFormaModal(int ypologismosMisthodosiasErgazomenosId)
    {
        var ymeDetail = ListModel.FirstOrDefault(x => x.Id == ypologismosMisthodosiasErgazomenosId);

        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;

        // ymeDetail is null when no entry matches the id, and it is passed to OnCalculate with !.
        if (IsYpologismosEditable &&
            SelectedYpologismenoStoicheioMisthodosias!.DedomenaEidikisFormasYpologismou is
                not DedomenaFormasYpologismouForou)
        {
            OnCalculate(ymeDetail!, false);
            StateHasChanged();
        }

        SelectedYpologismenoStoicheioMisthodosias = null;
    }

    /// <summary>
    /// Stores new overtime rows on the selected item and puts it into EditedStoicheia. The cast
    /// throws InvalidCastException when the item holds another form data type.
    /// </summary>
    public void OnYpologismoiYperoriasChanged(List<YpologismosYperoriasListDto> ypologismosYperorias)
    {
        ((DedomenaFormasYpologismouYperoriasDto)SelectedYpologismenoStoicheioMisthodosias!
                .DedomenaEidikisFormasYpologismou!)
            .YpologismoiYperorias = ypologismosYperorias;

        // A saved item (non-zero Id) is matched by Id; only unsaved items (Id 0) fall back to the
        // field comparison below.
        var existingStoicheio =
            EditedStoicheia.FirstOrDefault(x =>
                x.Id != 0 && x.Id == SelectedYpologismenoStoicheioMisthodosias!.Id);

        if (existingStoicheio == null)
        {
            existingStoicheio =
                EditedStoicheia.FirstOrDefault(x => x.Id == 0
                                                    && x.EidosSymvasisStoicheioMisthodosiasId ==
                                                    SelectedYpologismenoStoicheioMisthodosias!
                                                        .EidosSymvasisStoicheioMisthodosiasId
                                                    && (x.SymvasiStoicheioMisthodosiasId ?? 0) ==
                                                    (SelectedYpologismenoStoicheioMisthodosias!
                                                        .SymvasiStoicheioMisthodosiasId ?? 0)
                                                    && x.ImerominiaApo.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaApo
                                                        .Date
                                                    && x.ImerominiaEos.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaEos
                                                        .Date);
        }

        // Both branches append the selected item, so after a change it always sits at the end of
        // the list.
        if (existingStoicheio != null)
        {
            EditedStoicheia.Remove(existingStoicheio);
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }
        else
        {
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }

        // Model's other items with the same EidosSymvasisStoicheioMisthodosiasId but a different
        // SynartisiTypouYpologismou are sent along too; they are appended as they are, with no
        // match against existing entries.
        var ypologismoiStoicheiaFororoumenaSymvasiLoipon = Model!.YpologismenaStoicheia
            .Where(x => x.SynartisiTypouYpologismou != SelectedYpologismenoStoicheioMisthodosias!.SynartisiTypouYpologismou
                        && x.EidosSymvasisStoicheioMisthodosiasId == SelectedYpologismenoStoicheioMisthodosias.EidosSymvasisStoicheioMisthodosiasId)
            .ToList();

        if (ypologismoiStoicheiaFororoumenaSymvasiLoipon.Count > 0)
        {
            EditedStoicheia.AddRange(ypologismoiStoicheiaFororoumenaSymvasiLoipon);
        }

        StateHasChanged();
    }

    /// <summary>
    /// Same flow as the overtime handler for day selections, except unsaved items are matched
    /// without comparing SymvasiStoicheioMisthodosiasId.
    /// </summary>
    public void OnYpologismoiImeromisthionChanged(List<SelectedDayDto> imeresErgasias)
    {
        ((DedomenaFormasYpologismouImeromisthionDto)SelectedYpologismenoStoicheioMisthodosias!
            .DedomenaEidikisFormasYpologismou!).ImeresErgasias = imeresErgasias;
        var existingStoicheio =
            EditedStoicheia.FirstOrDefault(x =>
                x.Id != 0 && x.Id == SelectedYpologismenoStoicheioMisthodosias!.Id);

        if (existingStoicheio == null)
        {
            existingStoicheio =
                EditedStoicheia.FirstOrDefault(x => x.Id == 0
                                                    && x.EidosSymvasisStoicheioMisthodosiasId ==
                                                    SelectedYpologismenoStoicheioMisthodosias!
                                                        .EidosSymvasisStoicheioMisthodosiasId
                                                    && x.ImerominiaApo.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaApo
                                                        .Date
                                                    && x.ImerominiaEos.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaEos
                                                        .Date);
        }

        if (existingStoicheio != null)
        {
            EditedStoicheia.Remove(existingStoicheio);
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }
        else
        {
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }

        StateHasChanged();
    }

    /// <summary>
    /// Same flow as the day selection handler, storing hourly rows on the selected item.
    /// </summary>
    public void OnYpologismoiOromisthionChanged(List<ImeraOromisthiouDto> imeresOrimisthiou)
    {
        ((DedomenaFormasYpologismouOromisthionDto)SelectedYpologismenoStoicheioMisthodosias!
                .DedomenaEidikisFormasYpologismou!)
            .AnalisiOronErgasias = imeresOrimisthiou;

        var existingStoicheio =
            EditedStoicheia.FirstOrDefault(x =>
                x.Id != 0 && x.Id == SelectedYpologismenoStoicheioMisthodosias!.Id);

        if (existingStoicheio == null)
        {
            existingStoicheio =
                EditedStoicheia.FirstOrDefault(x => x.Id == 0
                                                    && x.EidosSymvasisStoicheioMisthodosiasId ==
                                                    SelectedYpologismenoStoicheioMisthodosias!
                                                        .EidosSymvasisStoicheioMisthodosiasId
                                                    && x.ImerominiaApo.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaApo
                                                        .Date
                                                    && x.ImerominiaEos.Date ==
                                                    SelectedYpologismenoStoicheioMisthodosias!.ImerominiaEos
                                                        .Date);
        }

        if (existingStoicheio != null)
        {
            EditedStoicheia.Remove(existingStoicheio);
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }
        else
        {
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }

        StateHasChanged();
    }

    /// <summary>
    /// Matches the pending entry by Id, or by fields for unsaved items, in one expression, then
    /// stores the new form data only for the ProbleptikoNomiko and Optiko forms.
    /// </summary>
    public void OnDedomenaFormasAnalisisChanged(DedomenaFormasAnalysisBaseDto DedomenaDto)
    {
        var existingStoicheio =
            EditedStoicheia.FirstOrDefault(x =>
                x.Id != 0 && x.Id == SelectedYpologismenoStoicheioMisthodosias!.Id) ??
            EditedStoicheia.FirstOrDefault(x => x.Id == 0
                                                && x.EidosSymvasisStoicheioMisthodosiasId ==
                                                SelectedYpologismenoStoicheioMisthodosias!
                                                    .EidosSymvasisStoicheioMisthodosiasId
                                                && x.ImerominiaApo.Date ==
                                                SelectedYpologismenoStoicheioMisthodosias!.ImerominiaApo
                                                    .Date
                                                && x.ImerominiaEos.Date ==
                                                SelectedYpologismenoStoicheioMisthodosias!.ImerominiaEos
                                                    .Date);

        if (SelectedYpologismenoStoicheioMisthodosias!.FormaYpologismou == EidikiFormaYpologismou.ProbleptikoNomiko)
        {
            // The as cast yields null when DedomenaDto is not a DedomenaFormasAnalysisDto, which
            // would clear the form data.
            SelectedYpologismenoStoicheioMisthodosias!.DedomenaEidikisFormasYpologismou =
                DedomenaDto as DedomenaFormasAnalysisDto;
        }

        if (SelectedYpologismenoStoicheioMisthodosias!.FormaYpologismou == EidikiFormaYpologismou.Optiko)
        {
            SelectedYpologismenoStoicheioMisthodosias!.DedomenaEidikisFormasYpologismou =
                DedomenaDto as DedomenaFormasAnalysisDto;
        }

        // The item is added to the pending list even when its form type matched neither branch and
        // its data was left unchanged.
        if (existingStoicheio != null)
        {
            EditedStoicheia.Remove(existingStoicheio);
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }
        else
        {
            EditedStoicheia.Add(SelectedYpologismenoStoicheioMisthodosias!);
        }

        StateHasChanged();
    }

    /// <summary>
    /// Re-sorts each entry's items in place of its list; it is a no-op for an empty ListModel but
    /// still re-renders.
    /// </summary>
    private void SortStoicheiaByDefaultSort()
    {
        if (ListModel != null && ListModel.Any())
        {
            foreach (var ypologismosMisthodosiasErgazomenosDetailDto in ListModel)
            {
                // Order: group type; entries with a group code first, then by group code and
                // display code; items without KodikosTaldevel before those with one (false sorts
                // first); then code and display order. Each list is replaced by a new sorted list.
                ypologismosMisthodosiasErgazomenosDetailDto.YpologismenaStoicheia =
                    ypologismosMisthodosiasErgazomenosDetailDto.YpologismenaStoicheia
                                 .OrderBy(x => x.TyposOmadasStoicheiouMisthodosias)
                                 .ThenByDescending(x => x.OmadaKodikosTaldevel.HasValue)
                                 .ThenBy(x => x.OmadaKodikosTaldevel)
                                 .ThenBy(x => x.OmadaKodikosEmfanisis)
                                 .ThenBy(x => x.KodikosTaldevel.HasValue)
                                 .ThenBy(x => x.KodikosTaldevel)
                                 .ThenBy(x => x.AAEmfanisis)
                                 .ToList();
            }
        }

        StateHasChanged();
    }

    /// <summary>
    /// Fills each entry's stored totals from its own items. Advances go only to entries without
    /// AnadromikoErgazomenosId; e.g. with advances summing 200, the main entry gets 200 and every
    /// other entry 0.
    /// </summary>
    private void FillSynolaToModel()
    {
        foreach (var ymeDetail in ListModel)
        {
            ymeDetail.SynolaApodoxwn = ymeDetail.YpologismenaStoicheia
                .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi)
                .Sum(ys => ys.Poso);

            ymeDetail.SynolaErgodotikwnEisforwn = ymeDetail.YpologismenaStoicheia
                .Where(ys => ys.TyposOmadasStoicheiouMisthodosias ==
                             TyposOmadasStoicheiouMisthodosias.Ergodotiki)
                .Sum(ys => ys.Poso);

            ymeDetail.SynolaKratisewn = ymeDetail.YpologismenaStoicheia
                .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Kratisi)
                .Sum(ys => ys.Poso);

            ymeDetail.SynolaDaneiwn = ymeDetail.YpologismenaStoicheia
                .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Daneio)
                .Sum(ys => ys.Poso);

            ymeDetail.SynolaForwn = ymeDetail.YpologismenaStoicheia
                .Where(ys => ys.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Foros)
                .Sum(ys => ys.Poso);

            ymeDetail.PosoProkatavolon =
                ymeDetail.AnadromikoErgazomenosId is null
                    ? PosoProkatavolon
                    : Decimal.Zero;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Recomputes the five item totals for Model only; PosoProkatavolon and the other entries keep
    /// their previous values.
    /// </summary>
    private void RecalculateSynola()
    {
        Model!.SynolaApodoxwn = Model.YpologismenaStoicheia
            .Where(x => x.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi)
            .Sum(x => x.Poso);

        Model.SynolaDaneiwn = Model.YpologismenaStoicheia
            .Where(x => x.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Daneio)
            .Sum(x => x.Poso);

        Model.SynolaErgodotikwnEisforwn = Model.YpologismenaStoicheia
            .Where(x => x.TyposOmadasStoicheiouMisthodosias ==
                        TyposOmadasStoicheiouMisthodosias.Ergodotiki)
            .Sum(x => x.Poso);

        Model.SynolaForwn = Model.YpologismenaStoicheia
            .Where(x => x.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Foros)
            .Sum(x => x.Poso);

        Model.SynolaKratisewn = Model.YpologismenaStoicheia
            .Where(x => x.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Kratisi)
            .Sum(x => x.Poso);

        StateHasChanged();
    }

    /// <summary>
    /// Builds the request from the entry plus the current EditedStoicheia list reference.
    /// </summary>
    private YpologismosMisthodosiasErgazomenosEditRequest GetYpologismosRequestDto(
        YpologismosMisthodosiasErgazomenosDetailDto ymeDetail)
    {
        var dto = new YpologismosMisthodosiasErgazomenosEditRequest
        {
            YpologismosMisthodosiasErgazomenosId = ymeDetail.Id,
            ImeresAsfalisis = ymeDetail.IsImeresAsfalisisUserEdited ? ymeDetail.ImeresAsfalisis : null, 
            ImeresApergias = ymeDetail.ImeresApergias,
            ImeresApousias = ymeDetail.ImeresApousias,
            LeptaApergias = ymeDetail.LeptaApergias,
            LeptaApousias = ymeDetail.LeptaApousias,
            EditedStoicheia = EditedStoicheia,
            DedomenaApousion = ymeDetail.DedomenaApousion,
            DedomenaApergion = ymeDetail.DedomenaApergion,
            FormaYpologismou = ymeDetail.FormaYpologismou,
            DedomenaEidikisFormasYpologismou = System.Text.Json.JsonSerializer.Serialize(ymeDetail.DedomenaEidikisFormasYpologismou),
            DedomenaFormasAstheneias = ymeDetail.DedomenaFormasAstheneias
        };
        return dto;
    }

    /// <summary>
    /// Called on component disposal and by OnSendEmailsProgressed on completion; with no group name
    /// there is nothing to leave or detach.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (string.IsNullOrWhiteSpace(SignaLRGroupName)) return;

        await MisthodosiaSignalrService!.LeaveGroupAsync(SignaLRGroupName);

        MisthodosiaSignalrService.OnApostoliEmailApodeixisPliromisErgazomenouProgressed -= OnSendEmailsProgressed;
    }
}
