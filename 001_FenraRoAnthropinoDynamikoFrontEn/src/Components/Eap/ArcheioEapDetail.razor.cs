/*
 * Creates or edits one EAP file record in a Blazor page, with the same component serving the
 * create route and the by-id route. On init it loads the enum-based dropdown lists, the payment
 * periods and all employer bank accounts, then LoadArcheioEap either fetches the record and its
 * totals by id or builds a new model with defaults. Each load replaces the EditContext, so
 * validation always tracks the current Model instance. Any server-side change (saving,
 * recalculating, importing payrolls, removing calculations) is followed by reloading the child
 * grid or the record. IsLoading brackets each async operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap;

[Authorize]
[Route("/m/ArcheiaEap/Create")]
[Route("/m/ArcheiaEap/{EapArcheioId:int}/")]
[Layout(typeof(LayoutChooser))]
public partial class ArcheioEapDetail : ComponentBase
{
    private EditContext _editContext;
    private YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto> YpologismosMisthodosiasErgazomenoiListComponent;

    /// <summary>
    /// Backing field; the EapPeriodoiPliromis setter keeps EapPeriodoiPliromisDropDown in sync with
    /// it.
    /// </summary>
    private List<EapPeriodosPliromisDto> _eapPeriodoiPliromis;

    [Parameter]
    public int? EapArcheioId { get; set; }
    [Inject]
    public EapArcheiaHttpService ArcheiaEapHttpService { get; set; }
    [Inject]
    public ErgodotisMisthodosiaHttpService ErgodotisHttpService { get; set; }
    [Inject]
    public NavigationManager NavManager { get; set; }
    [Inject]
    public IToaster _toaster { get; set; }
    public bool IsLoading { get; set; }
    public EapArcheioDto Model { get; set; }
    public List<Pair<int, string>> EapParaliptisArcheiouPairs { get; set; }
    public List<Pair<EapTroposProploromis, string>> EapTroposProploromisPairs { get; set; }

    public List<EapPeriodosPliromisDto> EapPeriodoiPliromis
    {
        get => _eapPeriodoiPliromis;
        set
        {
            _eapPeriodoiPliromis = value;
            // Every assignment rebuilds the dropdown pairs, e.g. Id 3, Perigrafi "X", KodikosEap
            // 12 gives (3, "X (Κωδικός: 12)").
            EapPeriodoiPliromisDropDown = value
                .Select(x =>
                    new Pair<int, string>(x.Id, $"{x.Perigrafi} (Κωδικός: {x.KodikosEap})")).ToList();
        }
    }

    public List<Pair<int, string>> EapPeriodoiPliromisDropDown { get; set; }

    public List<Pair<EapTroposEpilogisTrapezikonLogarismon, string>> EapTroposEpilogisTrapezikonLogarismonPairs
    { get; set; }

    /// <summary>
    /// Filtered subset of ErgodotisTrapezikoiLogariasmoiAll for the chosen recipient, rebuilt by
    /// _fillRightTrapezikousLogariasmous.
    /// </summary>
    public List<ErgodotisLogariasmosDto> ErgodotisTrapezikoiLogariasmoi { get; set; }
    public List<ErgodotisLogariasmosDto> ErgodotisTrapezikoiLogariasmoiAll { get; set; }
    public List<EapSfalma> Sfalmata { get; set; }

    public ArcheioEapSumsDetailDto ArcheioEapSumsDetailDto { get; set; }

    /// <summary>
    /// True only when the selected period's KodikosEap is 12; a null period list or no matching Id
    /// yields null, which compares false.
    /// </summary>
    public bool IsADekapenthimero => EapPeriodoiPliromis?.Where(e => e.Id == Model.EapPeriodosPliromisId).FirstOrDefault()
                                        ?.KodikosEap == 12;

    /// <summary>
    /// DeleteRow acts only while this holds a value and clears it after deleting.
    /// </summary>
    public int? IdToDelete { get; set; }
    public bool EisagogiMisthodosionModalOpen { get; set; }

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        EapParaliptisArcheiouPairs = EnumHelper.GetDescriptionsList<EapParaliptisArcheiou>();
        EapTroposProploromisPairs = EnumHelper.GetDescriptionsListEnum<EapTroposProploromis>();
        EapTroposEpilogisTrapezikonLogarismonPairs = EnumHelper.GetDescriptionsListEnum<EapTroposEpilogisTrapezikonLogarismon>();
        // Periods and accounts must be loaded before LoadArcheioEap, because the new-record
        // default account and the account filtering both read ErgodotisTrapezikoiLogariasmoiAll.
        EapPeriodoiPliromis = await ArcheiaEapHttpService.GetEapPeriodosPliromis();
        ErgodotisTrapezikoiLogariasmoiAll = await ErgodotisHttpService.GetErgodotisTrapezikoiLogariasmoi();
        await LoadArcheioEap();
        IsLoading = false;
    }

    private async Task LoadArcheioEap()
    {
        if (EapArcheioId.HasValue)
        {
            Model = await ArcheiaEapHttpService.GetById(EapArcheioId.Value);
            // Totals exist only for a saved record, so a new record leaves ArcheioEapSumsDetailDto
            // unset.
            ArcheioEapSumsDetailDto = await ArcheiaEapHttpService.GetSynolaPosaErgazomenonMisthodosiasArcheiou(EapArcheioId.Value);
            // Runs after Model is replaced because the filter reads the record's recipient and
            // selected account.
            _fillRightTrapezikousLogariasmous();
        }
        else
        {
            // New records default to the current year and month and preselect the account flagged
            // IsProepilegmenos; with no flagged account the id stays null.
            Model = new EapArcheioDto()
            {
                EtosEap = DateTime.Now.Year,
                MinasEap = DateTime.Now.Month,
                KatastasiGiaDimousMeKAE99999 = true,
                SympsifismosPliroteou = true,
                ErgodotisTrapezikosLogariasmosId = ErgodotisTrapezikoiLogariasmoiAll?
                    .FirstOrDefault(x => x.IsProepilegmenos)?.Id
            };
        }

        // Rebuilt on every load; keeping the old context would validate the previous Model
        // instance rather than the one bound to the form.
        _editContext = new EditContext(Model);
    }

    private void _fillRightTrapezikousLogariasmous()
    {
        // For the Eap recipient no filtering happens, so the filtered list keeps whatever value it
        // held before.
        if (Model.EapParaliptisArcheiou == EapParaliptisArcheiou.Eap)
            return;

        var bancBIc = Model.EapParaliptisArcheiou.GetEapParaliptisArcheiouBankBic();

        // Keeps accounts whose BIC matches the recipient's bank and that are active, plus the
        // currently selected account even if inactive; e.g. an inactive account 5 that is already
        // selected stays listed.
        ErgodotisTrapezikoiLogariasmoi = ErgodotisTrapezikoiLogariasmoiAll.Where(x => (x.IsEnergos || x.Id ==
            Model.ErgodotisTrapezikosLogariasmosId) && x.TrapezaBic == bancBIc).ToList();
    }

    private void OnEapParaliptisArcheiouChanged()
    {
        _fillRightTrapezikousLogariasmous();
    }

    private async Task OnSaveClicked()
    {
        // On failure the toast lists the joined validation messages and nothing is sent to the
        // server.
        if (!_editContext.Validate())
        {
            var messages = _editContext.GetValidationMessages();
            _toaster.Error($"Η φόρμα δεν είναι Έγκυρη. " + string.Join(",", messages));
            return;
        }

        IsLoading = true;

        if (EapArcheioId.HasValue)
        {
            await ArcheiaEapHttpService.Update(Model);
            await LoadArcheioEap();
        }
        else
        {
            // Create returns the saved record with its new Id; navigating to its route opens the
            // page in edit mode.
            Model = await ArcheiaEapHttpService.Create(Model);
            NavManager.NavigateTo($"/m/ArcheiaEap/{Model.Id}");
        }

        IsLoading = false;
    }

    private async Task DeleteRow()
    {
        // The empty property pattern matches any non-null value.
        if (IdToDelete is { })
        {
            await ArcheiaEapHttpService.Delete(IdToDelete.Value);
            IdToDelete = null;
            NavManager.NavigateTo("/m/ArcheiaEap");
        }
    }

    private async Task OnGetExportEapArcheioSfalmataClicked()
    {
        if (!_editContext.Validate())
        {
            _toaster.Error("Η φόρμα δεν είναι Έγκυρη");
            return;
        }

        // Cleared first so earlier errors are not shown while the new request runs.
        Sfalmata = null;
        IsLoading = true;
        Sfalmata = await ArcheiaEapHttpService.GetExportEapArcheioSfalmata(Model.Id);
        IsLoading = false;
    }

    private void OnEisagogiMisthodosionClicked()
    {
        EisagogiMisthodosionModalOpen = true;
    }

    private void onCloseEisagogiMisthodosionClicked()
    {
        EisagogiMisthodosionModalOpen = false;
    }

    private async Task OnRecalcProkatavolesClicked()
    {
        IsLoading = true;
        await ArcheiaEapHttpService.RecalcProkatavolesEapArcheio(Model.Id);
        // The grid is refreshed along with the record, since recalculation changes both the
        // per-employee rows and the totals.
        YpologismosMisthodosiasErgazomenoiListComponent.ReloadGridData();
        await LoadArcheioEap();
        IsLoading = false;
    }

    private async Task OnExportEapFileClicked()
    {
        await ArcheiaEapHttpService.ExportEapArcheio(Model.Id);
    }

    private async Task OnEpilogiKatastaseonMisthodosiasCompleted(bool reloadData)
    {
        IsLoading = true;
        // Closes the import modal before refreshing the grid and the record with the imported
        // payrolls.
        onCloseEisagogiMisthodosionClicked();
        YpologismosMisthodosiasErgazomenoiListComponent.ReloadGridData();

        await LoadArcheioEap();
        IsLoading = false;
    }

    private async Task OnYpologismoMisthodosiasErgazomenosCustomDelete(List<int> ypologismosErgazomenosIds)
    {
        IsLoading = true;
        // Works only on a saved record's route; EapArcheioId.Value throws
        // InvalidOperationException when the id is null.
        RemoveYpologismousErgazomenonInEapArcheioRequest req = new()
        {
            EapArcheioId = EapArcheioId.Value,
            YpologismoiMisthodosiasErgazomenoiIds = ypologismosErgazomenosIds
        };
        await ArcheiaEapHttpService.RemoveYpologismousErgazomenonInEapArcheio(req);
        await LoadArcheioEap();
        IsLoading = false;
    }

    private async Task OnYpologismoiMisthodosiasDeleted(int ypologismouMisthodosiasId)
    {
        DeletedYpologismousMisthodosiasInEapArcheioRequest request = new()
        {
            EapArcheioId = Model.Id
        };

        // An id of -1 means every calculation linked to the record; any other value removes just
        // that one calculation.
        if (ypologismouMisthodosiasId == -1)
        {
            request.YpologismoiMisthodosiasIds = Model.SxetikoiYpologismoiMisthodosias.Select(x => x.Id).ToList();
        }
        else
        {
            request.YpologismoiMisthodosiasIds = new List<int>() { ypologismouMisthodosiasId };
        }

        await ArcheiaEapHttpService.DeletedYpologismousMisthodosiasInEapArcheio(request);
        
        await LoadArcheioEap();
        // Forces a re-render so the reloaded record is shown after this handler completes.
        StateHasChanged();
    }
}
