/*
 * Holds the bank list and the bank-account lists in memory for the life of this instance, so
 * repeat calls skip the HTTP round trip. Banks are cached as one list. Accounts are cached in a
 * dictionary: key 0 holds the full list from GetAllLogariasmoi, and every other key holds one
 * bank's accounts. Once the full list is cached, per-bank lookups filter it locally instead of
 * calling the server.
 */
using System.Collections.Concurrent;
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class TrapezesHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;

    public TrapezesHttpService(CrudHttpClient crudHttpClient)
    {
        _crudHttpClient = crudHttpClient;
    }

    private readonly string _baseUrl = "/api/Trapezes";

    /// <summary>
    /// Null until the first successful fetch.
    /// </summary>
    private IList<TrapezaDto>? _trapezes { get; set; }
    /// <summary>
    /// Key 0 holds every account; any other key is a bank id whose accounts came from
    /// GetLogariasmoiByTrapezaId.
    /// </summary>
    private ConcurrentDictionary<int, IList<TrapezikosLogariasmosDto>> _trapezikoiLogariasmoi { get; set; } = new ConcurrentDictionary<int, IList<TrapezikosLogariasmosDto>>();

    public async  Task<IList<TrapezaDto>> GetAll()
    {
        // An empty list counts as not cached, so a server with no banks is asked again on every
        // call.
        if (_trapezes?.Any() == true)
        {
            return _trapezes;
        }
        
        _trapezes = await _crudHttpClient.GetJson<IList<TrapezaDto>>(_baseUrl);
        return _trapezes;
    }
    
    public async Task<IList<TrapezikosLogariasmosDto>> GetAllTrapezikouLogariasmous()
    {
        if (_trapezikoiLogariasmoi?.Any(x => x.Key == 0) == true)
        {
            return _trapezikoiLogariasmoi.First(x => x.Key == 0).Value;
        }
        
        var result = await _crudHttpClient.GetJson<TrapezikoiLogariasmoiListResponse>($"{_baseUrl}/GetAllLogariasmoi");

        if (result?.StatusCode != FenraRo.Core.Models.Common.MethodStatusCode.Success)
        {
            return new List<TrapezikosLogariasmosDto>();
        }
        
        // Only successful responses are cached. A failed status, or no answer, returns an empty
        // list and leaves the cache untouched, so the next call retries.
        _trapezikoiLogariasmoi.TryAdd(0, result.entries.ToList());
        
        return result.entries.ToList();
    }
    
    public async Task<IList<TrapezikosLogariasmosDto>> GetTrapezikouLogariasmousByTrapezaId(int trapezaId)
    {
        // The full list takes priority. For example, if the cache holds accounts for banks 3 and
        // 5, a call for bank 5 returns only bank 5's entries and makes no request.
        if (_trapezikoiLogariasmoi?.Any(x => x.Key == 0) == true)
        {
            return _trapezikoiLogariasmoi.First(x => x.Key == 0).Value.Where(x=>x.TrapezaID== trapezaId).ToList();
        }
        
        if (_trapezikoiLogariasmoi?.Any(x => x.Key == trapezaId) == true)
        {
            return _trapezikoiLogariasmoi.First(x => x.Key == trapezaId).Value;
        }

        
        var result = await _crudHttpClient.GetJson<TrapezikoiLogariasmoiListResponse>($"{_baseUrl}/GetLogariasmoiByTrapezaId/{trapezaId}");
        
        if (result?.StatusCode != FenraRo.Core.Models.Common.MethodStatusCode.Success)
        {
            return new List<TrapezikosLogariasmosDto>();
        }
        
        // TryAdd keeps the first entry if two overlapping calls fetch the same bank, so the later
        // result is returned but not stored.
        _trapezikoiLogariasmoi.TryAdd(trapezaId,result.entries.ToList());
        
        return result.entries.ToList();
    }
}
