/*
 * Client-side access to the Dedoulevmena endpoints. The constructor points the inherited CRUD
 * service at /api/Dedoulevmena, and each method builds its URL from that base and sends the
 * request through the shared HTTP client. The update methods show a success toast, pass failures
 * to the shared error handler, and return the detail DTO sent back by the server.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Threading.Tasks;
using System.Web;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class DedoulevmenaHttpService : CrudHttpService<DedoulevmenoDetailDto, int>
{
    public DedoulevmenaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Every method below prefixes its URL with baseUrl, so it must be set here before any
        // call.
        baseUrl = "/api/Dedoulevmena";
    }

    public async Task<Subset<DedoulevmenoListDto>> GetSubset(SubsetRequest subsetRequest)
    {
        // Paging goes through the inherited generic GetSubset with the action name
        // "GetListSubset", which returns the lighter list DTOs rather than detail DTOs.
        return await GetSubset<DedoulevmenoListDto>(subsetRequest, "GetListSubset");
    }

    //Katastash dedoulevmenou 
    public async Task<DedoulevmenoDetailDto> ChangeKatastasiDedoulevmenou(DedoulevmenoDetailDto dto)
    {
        var url = $"{baseUrl}/ChangeKatastasiDedoulevmenou";
        // The toast runs only on success; errors go to toasterShowError. The ?. returns null when
        // no response object comes back, so callers must check for null.
        var response = await httpSvc.PostJson<DedoulevmenoDetailDto>(url, dto, () => toaster.Success("Επιτυχής ενημερώση"), toasterShowError);
        return response?.Model;
    }

    public async Task<DedoulevmenoDetailDto> UpdateKatastasiDiorthomeno(DedoulevmenoDetailDto dto)
    {
        var url = $"{baseUrl}/UpdateKatastasiDiorthomeno";
        var response = await httpSvc.PostJson<DedoulevmenoDetailDto>(url, dto, () => toaster.Success("Επιτυχής ενημερώση"), toasterShowError);
        return response?.Model;
    }

    public async Task<DedoulevmenoDetailDto> UpdateDedoulevmeno(DedoulevmenoDetailDto dto)
    {
        var url = $"{baseUrl}/UpdateDedoulevmeno";
        // Same POST pattern as the two status methods; only the action name and toast text differ.
        var response = await httpSvc.PostJson<DedoulevmenoDetailDto>(url, dto, () => toaster.Success("To Δεδουλευμένο ενημερώθηκε"), toasterShowError);
        return response?.Model;
    }


}
