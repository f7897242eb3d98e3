/*
 * Posts organogram pull requests to /api/Apografi, from either a public-API source or an Excel
 * source, and reduces each response to a bool. Each route is baseUrl plus the method's own name,
 * so renaming a method changes the endpoint it calls.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class ApografiHttpService : BaseHttpService
{
    public ApografiHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
    {
        baseUrl = "/api/Apografi";
    }

    public async Task<bool> PullAndCreateOrganogrammaPublicApi(CreateOrgApografisPublicApiRequestDto req)
    {
        var finalUri = $"{baseUrl}/{nameof(PullAndCreateOrganogrammaPublicApi)}";

        // Shows a success toast when the call succeeds; failures go to the inherited
        // toasterShowError.
        var mr = await httpSvc.PostJson<bool>(finalUri, req, () => toaster.Success("Η άντληση του οργανογράμματος ολοκληρώθηκε με επιτυχία.", "Επιτυχία"), toasterShowError);

        return mr.Status == Core.Models.Common.MethodStatusCode.Success;
    }

       public async Task<bool> PullAndCreateOrganogrammaFromExcel(CreateOrgApografisExcelRequestDto req)
    {
        var finalUri = $"{baseUrl}/{nameof(PullAndCreateOrganogrammaFromExcel)}"
            ;

        var mr = await httpSvc.PostJson<bool>(finalUri, req, () => toaster.Success("Η άντληση του οργανογράμματος ολοκληρώθηκε με επιτυχία.", "Επιτυχία"), toasterShowError);

        // Returns true only for a Success status; the bool payload of the response is not read.
        return mr.Status == Core.Models.Common.MethodStatusCode.Success;
    }
}
