/*
 * Loads income security types from /api/Grammatia/EidiAxiografon and keeps them in memory for the
 * lifetime of this service instance.
 */
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.Organogramma;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class PeriferiakaApiService
{
    protected readonly CrudHttpClient _crudHttpClient;

    public PeriferiakaApiService(CrudHttpClient crudHttpClient)
    {
        _crudHttpClient = crudHttpClient;
    }

    private IList<EidosAxiografouDto>? EidiAxiografou { get; set; }

    public async Task<IList<EidosAxiografouDto>?> GetEidiAxiografonEsodon()
    {
        // The cache is reused only when it holds at least one item, so a null or empty reply leads
        // to a new request on the next call.
        if (EidiAxiografou != null && EidiAxiografou.Any())
        {
            return EidiAxiografou;
        }
        string url = $"/api/Grammatia/EidiAxiografon";

        var eidiAxiografones = await _crudHttpClient.GetJson<IList<EidosAxiografouDto>?>(url, null, null);

        this.EidiAxiografou = eidiAxiografones;
        return eidiAxiografones;
    }
}
