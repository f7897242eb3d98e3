/*
 * Base Blazor component for editing the leave intervals (DiastimataAdeias) of the leave request
 * passed in as Model. Each interval is wrapped in a DiastimaAdeiasVm, and _BuildDiastimaVmsSources
 * rebuilds these wrappers from Model.DiastimataAdeias after intervals are added, deleted or
 * recalled. When an interval's leave type, dates or times change, the parent is notified through
 * OnDiastimaChanged. If the range is valid, AitisiAdeiasHttpService is also asked for the net
 * days. Recall (Anaklisi) goes through a modal: opening it fills AnakliseisDiastimatos, and
 * executing it merges the result into Model and signals OnAnaklisiDiastimatonCompleted.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

public abstract class AitisiAdeiasDiastimataBase : ComponentBase
{
    [Parameter]
    public AitisiAdeiasDto Model { get; set; } = default!;

    [Parameter]
    public AnarrotikesInfo AnarrotikesInfo { get; set; } = default!;

    [Parameter]
    public bool IsEditEnabled { get; set; }

    /// <summary>
    /// When set, new intervals start and end on this date, and a date change that leaves it outside
    /// the interval shows a warning toast.
    /// </summary>
    [Parameter]
    public DateTime? DateRequiredToInclude { get; set; }

    [Parameter]
    public EventCallback OnAnaklisiDiastimatonCompleted { get; set; }

    [Parameter]
    public EventCallback<List<EidosAdeiasDto>> OnEidosAdeiasChanged { get; set; }

    [Parameter]
    public EventCallback<List<AitisiAdeiasDiastimaDto>> OnDiastimaChanged { get; set; }

    /// <summary>
    /// Lookup used to resolve a selected leave type by id; it is also handed to every
    /// DiastimaAdeiasVm the component builds.
    /// </summary>
    [Parameter]
    public List<EidosAdeiasDto> EidiAdeias { get; set; } = default!;

    [Parameter]
    public List<EidosAdeiasDto> FilteredEidiAdeias { get; set; } = default!;

    [Inject]
    IToaster _toaster { get; set; } = default!;

    [Inject]
    public IProsopikoAppStateService _appStateSrv { get; set; } = default!;

    [Inject]
    private AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; } = default!;

    public AdeiesOptions AdeiesOptions => _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions;

    /// <summary>
    /// Replaced wholesale on each rebuild. It becomes null if Model or its interval list is null.
    /// </summary>
    public List<DiastimaAdeiasVm> DiastimataVm { get; set; } = new();

    /// <summary>
    /// The same wrappers minus recall intervals. A rebuild falls back to an empty list, so this is
    /// not null after a rebuild.
    /// </summary>
    public List<DiastimaAdeiasVm> DiastimataVmsXorisAnaklisi { get; set; }

    public bool IsLoading { get; set; }

    public DateTime MaxAllowedDateForAitisiAdeias
    {
        // Example: a setting of 6 on 15 January gives 15 July at the current time of day. If
        // AdeiesOptions is null, the limit is the current moment.
        get => DateTime.Now.AddMonths(AdeiesOptions?.MaxDiastimaSeMinesPouDexomasteAitiseisAdeion ?? 0);
    }

    /// <summary>
    /// Must be set before OnDeleteItemClicked runs; that method clears it afterwards.
    /// </summary>
    public DiastimaAdeiasVm DiastimaToDelete { get; set; } = default!;

    /// <summary>
    /// Assigned even when opening the modal is rejected by one of the warnings below.
    /// </summary>
    public DiastimaAdeiasVm? DiastimaForAnaklisi { get; set; }

    public List<DiastimaAdeiasVm> AnakliseisDiastimatos { get; set; }

    /// <summary>
    /// Computed once in OnInitialized, so later changes to IsEditEnabled or the request status do
    /// not update it.
    /// </summary>
    public bool IsDiastimataAdeiasControlsEnabled { get; set; }

    protected override void OnInitialized()
    {
        // A new, unsaved request with no intervals gets one starting interval. false skips the
        // rebuild because one runs two lines below.
        if (Model.Id == 0 && Model.DiastimataAdeias.Count == 0)
        {
            OnCreateItem(false);
        }
        IsDiastimataAdeiasControlsEnabled = IsEditEnabled || (Model?.KatastasiAitisis == KatastasiAitisis.Ekkremis && _appStateSrv.User.IsAdminOrYpeythynosAdeion());

        _BuildDiastimaVmsSources();
    }

    public bool IsAnarrotikiInfoVisible
    {
        // A null interval list yields null from Any, which the == true comparison turns into
        // false.
        get => _appStateSrv.User.IsAdminOrYpeythynosAdeion() && Model.DiastimataAdeias?.Any(d => d.EidosAdeiasEinaiAnarotiki) == true;
    }

    public async Task OnDeleteItemClicked()
    {
        // Saved requests remove the interval on the server first. For unsaved ones the removal is
        // purely local.
        if (Model.Id > 0)
        {
            await _aitisiAdeiasHttpService.DeleteDiastimaAdeias(DiastimaToDelete.Dto.Id);
        }
        // Removal is by the DtoDa reference. The rebuild then drops the stale wrapper from both
        // wrapper lists.
        Model.DiastimataAdeias.Remove(DiastimaToDelete.DtoDa);
        _BuildDiastimaVmsSources();
        DiastimaToDelete = null;
    }

    public async Task OnEidosAdeiasChangedInner(DiastimaAdeiasVm diastimaVm, int? eidosAdeiasId)
    {
        diastimaVm.EidosAdeiasId = eidosAdeiasId;

        // With a null id, only EidosAdeiasId is cleared; the type fields copied earlier stay on
        // DtoDa.
        if (diastimaVm.EidosAdeiasId.HasValue)
        {
            diastimaVm.EidosAdeias = EidiAdeias.FirstOrDefault(ea => ea.Id == diastimaVm.EidosAdeiasId.Value);
            // Copies every setting of the chosen type onto the interval DTO, so the interval
            // carries the type's flags and limits alongside its own dates.
            diastimaVm.DtoDa.EidosAdeiasId = diastimaVm.EidosAdeias.Id;
            diastimaVm.DtoDa.EidosAdeiasPerigrafi = diastimaVm.EidosAdeias.Perigrafi;
            diastimaVm.DtoDa.EidosAdeiasTyposAdeias = diastimaVm.EidosAdeias.TyposAdeias;
            diastimaVm.DtoDa.EidosAdeiasEinaiAnarotiki = diastimaVm.EidosAdeias.EinaiAnarotiki;
            diastimaVm.DtoDa.EidosAdeiasThaProtatheiGiaYgeionomiki = diastimaVm.EidosAdeias.ThaProtatheiGiaYgeionomiki;
            diastimaVm.DtoDa.EidosAdeiasProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki = diastimaVm.EidosAdeias.ProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki;
            diastimaVm.DtoDa.EidosAdeiasMonoErgasimes = diastimaVm.EidosAdeias.MonoErgasimes;
            diastimaVm.DtoDa.EidosAdeiasAnefApodochon = diastimaVm.EidosAdeias.AnefApodochon;
            diastimaVm.DtoDa.EidosAdeiasMiProsmetritheisa = diastimaVm.EidosAdeias.MiProsmetritheisa;
            diastimaVm.DtoDa.EidosAdeiasEpitrepeteOriaia = diastimaVm.EidosAdeias.EpitrepeteOriaia;
            diastimaVm.DtoDa.EidosAdeiasApaiteitaiApofasiEgkrisis = diastimaVm.EidosAdeias.ApaiteitaiApofasiEgkrisis;
            diastimaVm.DtoDa.EidosAdeiasEinaiEpileximoApoErgazomenous = diastimaVm.EidosAdeias.EinaiEpileximoApoErgazomenous;
            diastimaVm.DtoDa.EidosAdeiasFainetaiStonPinakaOrion = diastimaVm.EidosAdeias.FainetaiStonPinakaOrion;
            diastimaVm.DtoDa.EidosAdeiasApaitountaiEggrafa = diastimaVm.EidosAdeias.ApaitountaiEggrafa;
            diastimaVm.DtoDa.EidosAdeiasEcheiFiltra = diastimaVm.EidosAdeias.EcheiFiltra;
            diastimaVm.DtoDa.EidosAdeiasSyndyazetaiMeAllaEidiAdeias = diastimaVm.EidosAdeias.SyndyazetaiMeAllaEidiAdeias;
            diastimaVm.DtoDa.EidosAdeiasMetraeiSanKanoniki = diastimaVm.EidosAdeias.MetraeiSanKanoniki;
            diastimaVm.DtoDa.EidosAdeiasImeresEpitrepomenisYpovolisPrin = diastimaVm.EidosAdeias.ImeresEpitrepomenisYpovolisPrin;
            diastimaVm.DtoDa.EidosAdeiasImeresEpitrepomenisYpovolisMeta = diastimaVm.EidosAdeias.ImeresEpitrepomenisYpovolisMeta;
            diastimaVm.DtoDa.EidosAdeiasPairneiProtocolStinYpovoli = diastimaVm.EidosAdeias.PairneiProtocolStinYpovoli;
        }
        await OnDiastimaVmChanged(diastimaVm);
    }

    public async Task OnDiastimaVmChanged(DiastimaAdeiasVm diastimaVm, bool callGetKatharesImeres = true)
    {
        // Sends the DtoDa of every wrapper, not just the changed one, so the parent always
        // receives the full interval list.
        List<AitisiAdeiasDiastimaDto> diastimataAdeias = DiastimataVm.Select(d => d.DtoDa).ToList();
        await OnDiastimaChanged.InvokeAsync(diastimataAdeias);

        // Callers pass false to notify the parent without a server round trip for net days.
        if (callGetKatharesImeres)
        {
            await OnDiastimaFieldChanged(diastimaVm);
        }
    }

    public async Task OnDiastimaFieldChanged(DiastimaAdeiasVm diastimaVm)
    {
        // έχουμε ενημερώσει και ένα απο τα πεδία "Από" "Έως"
        // άρα σε αυτό το σημείο μπορούμε να υπολογίσουμε τις καθαρές ημέρες
        // αν οι ημέρες είναι αρνητικές, τότε κάποιο απο τα πεδία είναι λάθος
        // υπολόγισε τις ημ.αδείας του συγκεκριμένου διαστήματος
        // και ενημέρωσε, ώστε να φαίνονται στο UI
        if (diastimaVm.Apo.Date > diastimaVm.Eos.Date || !diastimaVm.EidosAdeiasId.HasValue)
        {
            // The check compares dates only, so a same-day interval whose end time precedes its
            // start time still gets computed here.
            return;
        }
        // The flag lets the UI show loading for this interval only. It is reset after the call
        // completes.
        diastimaVm.IsKatharesImeresLoading = true;
        await OnDateDiastimatosChanged(diastimaVm);
        diastimaVm.IsKatharesImeresLoading = false;
    }

    public async Task OnTimeValueChanged(string timeValue, DiastimaAdeiasVm diastimaVm, string property)
    {
        // The wrapper applies the time string to the named property first, so the check below sees
        // the new time.
        diastimaVm.OnTimeValueChanged(timeValue, property);
        // Unlike OnDiastimaFieldChanged, this compares full date-times. For example, Apo 10:00 and
        // Eos 09:00 on the same day stops here.
        if (diastimaVm.Apo > diastimaVm.Eos || !diastimaVm.EidosAdeiasId.HasValue)
        {
            return;
        }
        diastimaVm.IsKatharesImeresLoading = true;
        await OnDateDiastimatosChanged(diastimaVm);
        diastimaVm.IsKatharesImeresLoading = false;
    }

    public void OnCreateItem(bool rebuildVms = true)
    {
        // Start and end are the same moment, giving a one-day interval on the required date, or on
        // the request's creation time when none is required.
        AitisiAdeiasDiastimaDto diastimaDto = new()
        {
            AitisiAdeiasId = Model.Id,
            Apo = DateRequiredToInclude ?? Model.CreationTime,
            Eos = DateRequiredToInclude ?? Model.CreationTime,
            Oligoori = false,
        };
        var diastimaVm = new DiastimaAdeiasVm(diastimaDto, EidiAdeias);
        // The interval goes into Model directly. This wrapper is discarded, and a fresh one is
        // created on the next rebuild.
        Model.DiastimataAdeias.Add(diastimaVm.DtoDa);
        if (rebuildVms)
        {
            _BuildDiastimaVmsSources();
        }
    }

    private async Task OnDateDiastimatosChanged(DiastimaAdeiasVm diastimaAdeiasVm)
    {
        if(DateRequiredToInclude != null)
        {
            // Example: a required date of 10/03 with an interval of 11/03–12/03 warns, because Apo
            // falls after it. The warning does not stop the net-days request below.
            if (diastimaAdeiasVm.Apo.Date > DateRequiredToInclude.Value.Date || diastimaAdeiasVm.Eos.Date < DateRequiredToInclude.Value.Date)
            {
                _toaster.Warning($"Η Ημερομηνία {DateRequiredToInclude.Value.ToString("dd/MM/yyyy")} πρέπει να βρίσκεται μέσα στο διάστημα");
            }
        }

        MethodResult<decimal> result = await _aitisiAdeiasHttpService.GetKathariDiarkeiaDiastimatosAitisis(diastimaAdeiasVm.Dto, Model.ErgazomenosId);

        // A null result leaves the previously shown net days unchanged.
        if (result != null)
        {
            diastimaAdeiasVm.Dto.KatharesImeres = result.Model;
        }
    }

    public void OnAnaklisiDiastimatonOpenModalClicked(DiastimaAdeiasVm diastimaForAnaklisi)
    {
        DiastimaForAnaklisi = diastimaForAnaklisi;
        // Id 0 marks an interval that has not been saved, so there is nothing to recall yet.
        if (diastimaForAnaklisi.Dto.Id == 0)
        {
            _toaster.Warning($"Τα διαστήμα {diastimaForAnaklisi.ToString()} δεν έχει αποθηκευτεί, συνεπώς δε μπορεί να ανακληθεί.");
            return;
        }

        if (Model?.KatastasiAitisis != KatastasiAitisis.Egkekrimeni)
        {
            _toaster.Warning("H Ανάκληση Διαστημάτων επιτρέπεται μόνο για Εγκεκριμένες Αιτήσεις");
            return;
        }

        // Existing recall intervals that match the chosen one are offered for editing. If none
        // match, a copy flagged Anaklisi is proposed, leaving the original interval untouched.
        List<DiastimaAdeiasVm> anaklisi = DiastimataVm
            .Where(d => d.Dto.IsAnaklisiDiastimatos(diastimaForAnaklisi.Dto))
            .ToList();

        AnakliseisDiastimatos = new List<DiastimaAdeiasVm>();

        if (anaklisi?.Count > 0)
        {
            AnakliseisDiastimatos.AddRange(anaklisi);
        }
        else
        {
            var anakliosiDiastimaVm = diastimaForAnaklisi.Copy();
            anakliosiDiastimaVm.Anaklisi = true;
            AnakliseisDiastimatos.Add(anakliosiDiastimaVm);
        }
    }

    public void OnAnaklisiModalClosed()
    {
        DiastimaForAnaklisi = null;
    }

    public void OnAnaklisiDiastimatonExecuted(List<DiastimaAdeiasVm> diastimataForAnaklisiVms)
    {
        // A null or empty list means every recall interval is removed from Model.
        if (diastimataForAnaklisiVms?.Count > 0)
        {
            var anakliteaDtos = diastimataForAnaklisiVms.Select(d => d.Dto);
            foreach (DiastimaAdeiasVm diastima in diastimataForAnaklisiVms)
            {
                // IsEqual prevents adding an interval that Model already holds.
                if (!Model.DiastimataAdeias.Any(d => d.IsEqual(diastima.Dto)))
                    Model.DiastimataAdeias.Add(diastima.DtoDa);
            }
            // Drops recall intervals that the modal no longer returned. ToList snapshots the
            // matches so removing from the list during the loop is allowed.
            foreach(AitisiAdeiasDiastimaDto d in Model.DiastimataAdeias.Where(d => d.Anaklisi && !anakliteaDtos.Any(md => d.IsEqual(md))).ToList())
            {
                Model.DiastimataAdeias.Remove(d);
            }            
        }
        else
        {
            foreach(AitisiAdeiasDiastimaDto d in Model.DiastimataAdeias.Where(d => d.Anaklisi).ToList())
            {
                Model.DiastimataAdeias.Remove(d);
            }
        }

        _BuildDiastimaVmsSources();

        // Not awaited, so the modal closes without waiting for the parent's handler.
        OnAnaklisiDiastimatonCompleted.InvokeAsync();
        OnAnaklisiModalClosed();
    }

    private void _BuildDiastimaVmsSources()
    {
        // Writes the leave-type list as JSON to the console on every rebuild.
        Console.WriteLine($"_BuildDiastimaVmsSources {JsonConvert.SerializeObject(EidiAdeias)}");

        // New wrappers are created each time, so per-wrapper UI state such as
        // IsKatharesImeresLoading starts over.
        DiastimataVm = Model?.DiastimataAdeias?.Select(x => new DiastimaAdeiasVm(x, EidiAdeias)).ToList();
        DiastimataVmsXorisAnaklisi = DiastimataVm?.Where(d => !d.Anaklisi).ToList() ?? new();
    }
}
