/*
 * Manages contract state for one employee in the payroll screens by extending the generic contract
 * state service with payroll-specific HTTP services. GetSymvaseis loads the employee's contracts
 * and fills the shared view model. LoadKlimakiaKaiKlimakiaApofaseis then reads the active contract
 * from that list to fetch salary steps and step decisions, and CheckForErrorsMisthodosia flags
 * decisions that payroll has not yet applied. Saving defers to the base class and then rebuilds
 * EditSymvasi as a payroll DTO.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class MisthodosiaSymvaseisStateService : SymvaseisStateService<SymvasiMisthodosiasMePeriferiakousDto>
{
    public SymvasiMisthodosiasHttpService SymvasiHttpService { get; set; }
    public SymvasiStoicheiaMisthodosiasHttpService SymvasiStoicheiaMisthodosiasHttpService { get; set; }
    public YpologismosHttpService YpologismosHttpService { get; set; }
    /// <summary>
    /// Most dependencies go to the base class; only the three payroll services are kept here.
    /// </summary>
    public MisthodosiaSymvaseisStateService(SymvaseisComponentsViewData ViewData, SymvasiMisthodosiasHttpService symvasiHttpService, StoicheiaSymvasisHttpService stoicheiaSymvasisHttpService, SymvasiStoicheiaMisthodosiasHttpService symvasiStoicheiaMisthodosiasHttpService, SymvasiHttpService symvasiProsopikoHttpService, PairsProsopikoHttpService pairsHttpService, PairsHttpService organogrammaPairsHttpService, PinakesKlimakionHttpService pinakesKlimakionHttpService, PinakesVathmonHttpService pinakesVathmonHttpService, KladosHttpService kladosHttpService, YpologismosHttpService ypologismosHttpService, IToaster toaster) : base(ViewData, symvasiProsopikoHttpService, stoicheiaSymvasisHttpService, pairsHttpService, organogrammaPairsHttpService, pinakesKlimakionHttpService, pinakesVathmonHttpService, kladosHttpService, toaster)
    {
        SymvasiHttpService = symvasiHttpService;
        YpologismosHttpService = ypologismosHttpService;
        SymvasiStoicheiaMisthodosiasHttpService = symvasiStoicheiaMisthodosiasHttpService;
    }

    public bool IsLoadingSymvaseis { get; set; }
    public List<KlimakioDto>? Klimakia { get; set; }
    public List<KlimakioApofasiDto>? KlimakiaApofaseis { get; set; }
    public bool HasMiEnergopoiimenesApoFaseisKlimakiou { get; set; }

    public async Task LoadKlimakiaKaiKlimakiaApofaseis()
    {
        // Both ids come from the first contract marked active. If no contract is active, or either
        // id is null, nothing is fetched and Klimakia and KlimakiaApofaseis keep their previous
        // values.
        var ergazomenosId = SymvaseisMeStoicheiaList.FirstOrDefault(s => s.IsEnergiSymvasi)?.Symvasi?.ErgazomenosId;
        var KlimakioId = SymvaseisMeStoicheiaList.FirstOrDefault(s => s.IsEnergiSymvasi)?.PinakasKlimakion?.Id;
        if (ergazomenosId != null && KlimakioId != null)
        {
            Klimakia = await YpologismosHttpService.GetKlimakiaByPinakasKlimakionId((int)KlimakioId);
            KlimakiaApofaseis = await YpologismosHttpService.GetKlimakiaApofaseisByErgazomenosId((int)ergazomenosId);
            // Runs only after KlimakiaApofaseis has been fetched, which gives it the non-null list
            // it needs.
            CheckForErrorsMisthodosia();
        }
    }

    public override async Task DeleteStoicheiaSymvasis(int stoicheioSymvasisId)
    {
        // Deletes through the payroll contract-elements service rather than the base class's
        // elements service.
        await SymvasiStoicheiaMisthodosiasHttpService.Delete(stoicheioSymvasisId);
    }

    /// <summary>
    /// Requires KlimakiaApofaseis to be non-null, because the LINQ calls throw on a null source.
    /// For example, if decisions are dated January (used in payroll) and March (not used), the
    /// latest used one is January, March is later and unused, so the flag becomes true.
    /// </summary>
    public virtual void CheckForErrorsMisthodosia()
    {
        var lastEnergoMkInMisth = KlimakiaApofaseis.OrderByDescending(k => k.ImerominiaIschyos).FirstOrDefault(K => K.ChrisiStiMisthodosia);
        if (lastEnergoMkInMisth == null)
        {
            // No decision has been used in payroll yet, so any decision at all counts as pending.
            // An empty list gives false.
            HasMiEnergopoiimenesApoFaseisKlimakiou = KlimakiaApofaseis.Any();
        }
        else
        {
            // Only unused decisions dated strictly after the latest used one count. Older unused
            // decisions leave the flag false.
            var MiEnergopoiimenaApoFaseisKlimakiou = KlimakiaApofaseis.FirstOrDefault(k => k.ImerominiaIschyos > lastEnergoMkInMisth.ImerominiaIschyos && k.Id != lastEnergoMkInMisth.Id && !k.ChrisiStiMisthodosia);
            if (MiEnergopoiimenaApoFaseisKlimakiou != null)
            {
                HasMiEnergopoiimenesApoFaseisKlimakiou = true;
            }
            else
            {
                HasMiEnergopoiimenesApoFaseisKlimakiou = false;
            }
        }
    }

    public override async Task GetSymvaseis()
    {
        IsLoadingSymvaseis = true;
        if (ErgazomenosId > 0)
        {
            // Requests only the first 100 contracts, filtered by employee id and unsorted.
            var request = new SubsetRequest
            {
                StartIndex = 0,
                Length = 100,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>()
            };
            request.Filters.Add(new PropertyFilter(nameof(SymvasiDto.ErgazomenosId), ErgazomenosId.ToString()!));
            var symvasiSubset = await SymvasiHttpService.GetListSubset(request);
            // A null response or null data becomes an empty list, so Symvaseis is never null after
            // this point.
            Symvaseis = symvasiSubset?.Data?.ToList() ?? new List<SymvasiMisthodosiasMePeriferiakousDto>();
            if (Symvaseis!.Any())
            {
                _fillSymvaseisViewModel();
            }
        }
        else
        {
            // A missing or non-positive employee id gives an empty list, with no request sent.
            Symvaseis = new List<SymvasiMisthodosiasMePeriferiakousDto>();
        }

        IsLoadingSymvaseis = false;
    }

    public async Task OnSaveSymvasiMisthodosiasClicked()
    {
        // The base save runs first, and only then is EditSymvasi replaced. Any property not listed
        // in the initializer below takes the new object's default value.
        await base.OnSymvasiSaveClicked();
        var symvasiMisthodosiasDto = new SymvasiMisthodosiasMePeriferiakousDto
        {
            StoicheiaSymvasis = EditSymvasi.StoicheiaSymvasis,
            ErgazomenosId = EditSymvasi.ErgazomenosId,
            ErgodotisId = EditSymvasi.ErgodotisId,
            EidosSymvasisId = EditSymvasi.EidosSymvasisId,
            SymvasiErganiId = EditSymvasi.SymvasiErganiId,
            EidosSymvasisPerigrafi = EditSymvasi.EidosSymvasisPerigrafi,
            EidosSymvasisImeresErgasias = EditSymvasi.EidosSymvasisImeresErgasias,
            EidosSymvasisSchesiErgasias = EditSymvasi.EidosSymvasisSchesiErgasias,
            EidosSymvasisStatheroKlimakioId = EditSymvasi.EidosSymvasisStatheroKlimakioId,
            EidosApascholisis = EditSymvasi.EidosApascholisis,
            EidosErgazomenou = EditSymvasi.EidosErgazomenou,
            Eos = EditSymvasi.Eos,
            ProsmetrateStisProipiresies = EditSymvasi.ProsmetrateStisProipiresies,
            SymvasiErgani = EditSymvasi.SymvasiErgani,
            Id = EditSymvasi.Id
        };

        EditSymvasi = symvasiMisthodosiasDto;
    }
}
