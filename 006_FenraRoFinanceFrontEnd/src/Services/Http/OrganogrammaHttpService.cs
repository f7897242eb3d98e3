/*
 * Reads organisation-structure lookups (services, departments, employees) and next sequence
 * numbers from endpoints under /api/ through CrudHttpClient. Every call passes null for both
 * callbacks, so none raises a toast on success or on failure.
 */
using Blazored.LocalStorage;
using FenraRo.Finance.Core.Abstractions.Organogramma;
using FenraRo.Finance.Core.Abstractions.Ypaliloi;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class OrganogrammaHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;
    private const string _baseUrl = "/api/";

    public OrganogrammaHttpService(CrudHttpClient crudHttpClient)
    {
        _crudHttpClient = crudHttpClient;
    }

    public async Task<ICollection<Ypiresia>?> GetAllYpiresies()
    {
        var url = $"{_baseUrl}Ypiresies";

        return await _crudHttpClient.GetJson<ICollection<Ypiresia>?>(url, null, null);
    }

    public async Task<ICollection<Tmima>?> GetAllTmimata()
    {
        var url = $"{_baseUrl}Tmimata";

        return await _crudHttpClient.GetJson<ICollection<Tmima>?>(url, null, null);
    }

    public async Task<YpalilosListResponce?> GetAllYpallilous()
    {
        var url = $"{_baseUrl}ypaliloi/GetAll";

        return await _crudHttpClient.GetJson<YpalilosListResponce?>(url, null, null);
    }

    /// <summary>
    /// The caller supplies the whole path after /api/; uri "a/b" requests /api/a/b and reads the
    /// reply as an int.
    /// </summary>
    public async Task<int> GetNextAA(string uri)
    {
        var url = $"{_baseUrl}{uri}";

        return await _crudHttpClient.GetJson<int>(url, null, null);
    }
}
