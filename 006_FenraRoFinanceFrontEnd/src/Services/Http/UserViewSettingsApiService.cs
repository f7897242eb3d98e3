/*
 * Reads and saves per-view user settings through the ViewSettings endpoints. Both calls return the
 * server's Response wrapper without reporting errors themselves.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class UserViewSettingsApiService
{
    protected readonly CrudHttpClient _crudHttpClient;

    public UserViewSettingsApiService(CrudHttpClient crudHttpClient)
    {
        _crudHttpClient = crudHttpClient;
    }

    private const string baseUrl = "/api/ViewSettings";

    public async Task<Response<List<FrontEndUserViewSettingsDto>>> GetViewSettings(string viewId)
    {
        // The viewId is joined into the path as given, for example "/api/ViewSettings/Get/"
        // followed by the view id.
        var url = baseUrl + "/Get/" + viewId;
        return await _crudHttpClient.GetJson<Response<List<FrontEndUserViewSettingsDto>>>(url);
    }
    public async Task<Response<FrontEndUserViewSettingsDto>> SaveViewSettings(FrontEndUserViewSettingsDto dto)
    {
        var url = baseUrl + "/Save";
        return await _crudHttpClient.PostJson<Response<FrontEndUserViewSettingsDto>>(url, dto);
    }

}
