/*
 * Fetches every area from /api/Perioxes with one GET. Both callbacks are null, so no toast is
 * shown, and the result is not cached between calls.
 */
using Blazored.LocalStorage;
using FenraRo.Finance.Core.Abstractions.Organogramma;
using FenraRo.Finance.Core.Abstractions.Perioxes;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class PerioxesHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;
    private const string _baseUrl = "/api/Perioxes";

    public PerioxesHttpService(CrudHttpClient crudHttpClient)
    {
        _crudHttpClient = crudHttpClient;
    }

    public async Task<ICollection<PerioxhDto>?> GetAll()
    {
        var url = $"{_baseUrl}";

        return await _crudHttpClient.GetJson<ICollection<PerioxhDto>?>(url, null, null);
    }
}
