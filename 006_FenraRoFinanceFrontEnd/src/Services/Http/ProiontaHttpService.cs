/*
 * Fetches the income products from /api/Proionta/GetAllEsodon through the CrudHttpClient inherited
 * from BaseHttpSevice, with null callbacks and no caching.
 */
using FenraRo.Finance.Core.Abstractions.Proionta;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;
using System.Text.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class ProiontaHttpService : BaseHttpSevice
{
    /// <summary>
    /// Has no trailing slash, so the method adds the separator itself.
    /// </summary>
    protected override string baseUrl { get; set; } = "/api/Proionta";
    
    public ProiontaHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
        : base(crudHttpClient, toaster)
    {
    }

    public async Task<List<ProionDto>?> GetAllEsodon()
    {
        string uri = $"{baseUrl}/GetAllEsodon";

        return await _crudHttpClient.GetJson<List<ProionDto>?>(uri, null, null);
    }
}
