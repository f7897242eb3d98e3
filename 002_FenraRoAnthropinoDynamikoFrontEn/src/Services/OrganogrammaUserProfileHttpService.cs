/*
 * Wraps the generic CRUD HTTP service for the "/api/UserProfile" endpoint, with string keys, and
 * adds one call that reads the current profile info as JSON.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.Core.Extensions;
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public class OrganogrammaUserProfileHttpService
    : CrudHttpService<UIOrganogrammaUserProfileInfoDto, string>, IUserProfileHttpService {
    public OrganogrammaUserProfileHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
        : base(http, serviceProvider) {
        baseUrl = "/api/UserProfile";
    }

    public async Task<UIOrganogrammaUserProfileInfoDto> GetUserProfileInfo() {
        MethodResult<UIOrganogrammaUserProfileInfoDto>? ret = null;
        try {
            var url = $"{baseUrl}/GetMyUserInfo";
            ret = await httpSvc.GetJson<UIOrganogrammaUserProfileInfoDto>(url, null, toasterShowError);
        }
        catch (Exception ex) {
            ex.GetAllMessages();
        }
        // If the request throws, ret stays null, so callers get null despite the non-nullable
        // return type.
        return ret?.Model!;
    }
}
