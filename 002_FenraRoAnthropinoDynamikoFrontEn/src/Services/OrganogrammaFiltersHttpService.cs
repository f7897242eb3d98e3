/*
 * Caches org charts, phases and per-phase unit lists and trees in instance fields, and builds API
 * URLs for unit, tree and position queries. The frontend methods first find the phase that
 * contains the reference date through _getCurrentFasi, which reads the cached phase list. They
 * then build a key from the chart and the phase bounds, and call a backend method only when that
 * key has no entry. Backend methods check that a depth comes with a unit id, then issue a GET and
 * report errors through toasterShowError. Nothing here evicts cache entries.
 */
using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class OrganogrammaFiltersHttpService : OrganogrammaHttpService
{
    /// <summary>
    /// Null means not fetched yet; once set, the same list is returned for the instance's lifetime.
    /// </summary>
    private List<OrganogrammaDto>? organogrammata;
    private List<OrganogrammaFasiDto>? faseis;
    /// <summary>
    /// Reference date of the last phase fetch; a later request with an earlier date triggers a
    /// refetch.
    /// </summary>
    private DateTime? faseisApo;
    /// <summary>
    /// Public and keyed by the strings built in GetMonadesFrontendCached, so other code can read or
    /// alter entries.
    /// </summary>
    public Dictionary<string, List<MonadaBaseDto>> _monadesOrganogrammaFaseis = new();
    public Dictionary<string, NTree<MonadaMeErgazomenousDto>> _treeMonadesOrganogrammaFaseis = new();
        
    public OrganogrammaFiltersHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider) { }

    public async Task<List<OrganogrammaDto>> GetOrganogrammataCachedAsync()
    {
        organogrammata ??= await this.GetOrganogrammataAsync();
        return organogrammata;
    }
    
    public async Task<List<OrganogrammaFasiDto>> GetFaseisOrganogrammatosCachedAsync(DateTime? apo = null)
    {
        apo ??= DateTime.Now;
        // Fetched on the first call and again whenever an earlier date is passed, so the phase list
        // always covers the earliest date seen by this instance.
        if (faseis == null || apo < faseisApo)
        {
            faseis = await this.GetFaseisOrganogrammatosAsync(apo);
            faseisApo = apo;
        }
        return faseis;
    }

    public async Task<List<MonadaBaseDto>> GetMonadesFrontendCached(
        DateTime? imerominiaAnaforas,
        int? organogrammaId)
    {
        imerominiaAnaforas ??= DateTime.Now;
        // This lookup may also refetch phases if the reference date is earlier than any date seen
        // before.
        var fasi = await this._getCurrentFasi(imerominiaAnaforas.Value, organogrammaId);
        // The key combines chart and phase bounds, so all reference dates inside the same phase
        // share one entry. With no matching phase the reference date takes the phase start's place,
        // e.g. "faseis-monades#all#2024-03-05#", so each such date has its own entry.
        var key = $"faseis-monades#{organogrammaId?.ToString() ?? "all"}#{fasi?.Apo.ToString("yyyy-MM-dd") ?? imerominiaAnaforas.Value.ToString("yyyy-MM-dd")}#{fasi?.Eos?.ToString("yyyy-MM-dd")}";
        // An entry stored as null counts as a miss and the backend is asked again; the ContainsKey
        // check stops Add from throwing then, or when another call filled the key during the
        // await.
        this._monadesOrganogrammaFaseis.TryGetValue(key, out var monades);
        if (monades == null)
        {
            // The backend is queried with the exact reference date, so the entry holds what the
            // first date requested within that phase returned.
            monades = await this.GetMonadesBackedCached(imerominiaAnaforas!.Value,organogrammaId: organogrammaId);
            if (!this._monadesOrganogrammaFaseis.ContainsKey(key))
                this._monadesOrganogrammaFaseis.Add(key, monades);
        }

        return monades;
    }
    
    public async Task<NTree<MonadaMeErgazomenousDto>> GetTreeMonadesFrontendCached(
        DateTime? imerominiaAnaforas,
        int? organogrammaId)
    {
        imerominiaAnaforas ??= DateTime.Now;
        var fasi = await this._getCurrentFasi(imerominiaAnaforas.Value, organogrammaId);
        
        // Same key scheme as the list cache, but with its own prefix and dictionary, so lists and
        // trees for one phase never collide.
        var key = $"faseis-tree#{organogrammaId?.ToString() ?? "all"}#{fasi?.Apo.ToString("yyyy-MM-dd") ?? imerominiaAnaforas.Value.ToString("yyyy-MM-dd")}#{fasi?.Eos?.ToString("yyyy-MM-dd")}";
        this._treeMonadesOrganogrammaFaseis.TryGetValue(key, out var monades);
        if (monades == null)
        {
            monades = await this.GetTreeMeErgazomenousBackedCached(imerominiaAnaforas!.Value,organogrammaId: organogrammaId);
            if (!this._treeMonadesOrganogrammaFaseis.ContainsKey(key))
                this._treeMonadesOrganogrammaFaseis.Add(key, monades);
        }

        return monades;
    }
    
    public async Task<NTree<MonadaMeErgazomenousDto>> GetTreeMeErgazomenousBackedCached(
        DateTime imerominiaAnaforas,
        int? monadaId = null,
        uint? maxVathos = null,
        int? organogrammaId = null)
    {
        // A depth limit only makes sense below a given unit, so depth without monadaId is rejected
        // before any request is made.
        if (maxVathos != null && monadaId == null)
        {
            throw new Exception("prepei na exete monadaId gia na perasete vathos");
        }

        // monadaId is appended raw, giving an empty string when null; with monadaId 7 and
        // maxVathos 2 the tail after the date part is "7/2".
        var url = $"api/Organogramma/TreeMeErgazomenous/{this.OrganogrammaIdToUrl(organogrammaId)}" +
                  $"{this.DateToUrl(imerominiaAnaforas)}{monadaId}{(maxVathos != null ? "/" + maxVathos : "")}";
        
        var response = await this.httpSvc.GetJson<NTree<MonadaMeErgazomenousDto>>(url, onError: this.toasterShowError);
        // Returns whatever Model holds after the call; failures are reported through the toaster
        // callback rather than thrown here.
        return response.Model;
    }
    
    public async Task<List<MonadaMeErgazomenousDto>> GetMonadesMeErgazomenousBackedCached(
        DateTime imerominiaAnaforas,
        int? monadaId = null,
        uint? maxVathos = null,
        int? organogrammaId = null)
    {
        if (maxVathos != null && monadaId == null)
        {
            throw new Exception("prepei na exete monadaId gia na perasete vathos");
        }

        var url = $"api/Organogramma/MonadesMeErgazomenous/{this.OrganogrammaIdToUrl(organogrammaId)}" +
                  $"{this.DateToUrl(imerominiaAnaforas)}{monadaId}{(maxVathos != null ? "/" + maxVathos : "")}";
        
        var response = await this.httpSvc.GetJson<List<MonadaMeErgazomenousDto>>(url, onError: this.toasterShowError);
        return response.Model;
    }
    
    public async Task<List<MonadaBaseDto>> GetMonadesBackedCached(
        DateTime imerominiaAnaforas,
        int? monadaId = null,
        uint? maxVathos = null,
        int? organogrammaId = null)
    {
        if (maxVathos != null && monadaId == null)
        {
            throw new Exception("prepei na exete monadaId gia na perasete vathos");
        }

        var url = $"api/Organogramma/MonadesBase/{this.OrganogrammaIdToUrl(organogrammaId)}" +
                  $"{this.DateToUrl(imerominiaAnaforas)}{monadaId}{(maxVathos != null ? "/" + maxVathos : "")}";
        
        var response = await this.httpSvc.GetJson<List<MonadaBaseDto>>(url, onError: this.toasterShowError);
        return response.Model;
    }

    public async Task<List<ThesiDto>> GetTheseisMonadas(
        int monadaId, DateTime imerominiaAnaforas, bool getYpagomenes)
    {
        var response = await this.httpSvc.GetJson<List<ThesiDto>>(
            $"api/Organogramma/TheseisMonadas/ByDate/{DateToUrl(imerominiaAnaforas)}{monadaId}/{getYpagomenes}", 
            onError: this.toasterShowError
        );
        return response.Model;
    }
    
    private async Task<OrganogrammaFasiDto?> _getCurrentFasi(
        DateTime imerominiaAnaforas,
        int? organogrammaId)
    {
        // Picks the first phase whose bounds include the date, inclusive at both ends and
        // open-ended when Eos is null. It also filters by chart when an id is given; passing the
        // date widens the phase cache if needed.
        var fasi = (await this.GetFaseisOrganogrammatosCachedAsync(imerominiaAnaforas)).FirstOrDefault(oea =>
            oea.Apo <= imerominiaAnaforas && (oea.Eos == null || imerominiaAnaforas <= oea.Eos) &&
            (organogrammaId == null || oea.OrganogrammaId == organogrammaId.Value)
        );
        return fasi;
    } 
}
