/*
 * Client-side CRUD service for the MelosSpoudiDto records at /api/Morfosi/SpoudiMelous. It adds
 * one read that returns the PtyxioTeknouMeEnergaPtyxiaDto list for a given ergazomenosId.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class SpoudiMelousHttpService : CrudHttpService<MelosSpoudiDto, int>
{
    public SpoudiMelousHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Morfosi/SpoudiMelous";
    }

    public async Task<List<PtyxioTeknouMeEnergaPtyxiaDto>> GetPtyxiaTeknwnByErgazomenosId(int ergazomenosId)
    {
        // The id is a path segment, so 42 gives
        // "/api/Morfosi/SpoudiMelous/GetPtyxiaTeknwnByErgazomenosId/42"; failures go to the
        // inherited toasterShowError and the caller gets res.Model.
        var url = $"{baseUrl}/GetPtyxiaTeknwnByErgazomenosId/{ergazomenosId}";
        var res = await httpSvc.GetJson<List<PtyxioTeknouMeEnergaPtyxiaDto>>(url, null, toasterShowError);
        return res.Model;
    }
}
