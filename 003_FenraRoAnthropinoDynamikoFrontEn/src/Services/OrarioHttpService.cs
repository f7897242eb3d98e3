/*
 * Client-side HTTP wrapper that calls server endpoints for Orario records and related data,
 * returning the deserialized model from each response. Create, read, update and delete plumbing
 * comes from CrudHttpService, using the baseUrl set in the constructor. Most methods build a URL,
 * send JSON through httpSvc, and return result.Model, with failures routed to toasterShowError.
 * The vardiologio calls use a fixed /api/vardiologio prefix instead of baseUrl.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class OrarioHttpService: CrudHttpService<OrarioDetailDto, int>
{
    /// <summary>
    /// Sets baseUrl, which the inherited GetSubset and every call below that uses baseUrl prepend
    /// to its action path.
    /// </summary>
    public OrarioHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Orario";
    }

    public async Task<Subset<OrarioDetailDto>> GetSubset(SubsetRequest subsetRequest)
    {
        // Delegates to the generic base helper, passing only the action name "GetListSubset".
        return await GetSubset<OrarioDetailDto>(subsetRequest, "GetListSubset");
    }

    public async Task<Subset<ErgazomenosOrarioDto>> GetErgazomenosOrarioSubset(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetErgazomenosOrarioSubset";
        // The null argument means no success callback runs.
        var result = await httpSvc.PostJson<Subset<ErgazomenosOrarioDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }


    public async Task<List<OrarioDdDto>> GetOrarioListForDd(EidosOrariou[] eidiOrariou)
    {
        string url = $"{baseUrl}/GetOrarioListForDd";
        // The EidosOrariou array is posted as the JSON body.
        var result = await httpSvc.PostJson<List<OrarioDdDto>>(url, eidiOrariou, null, toasterShowError);
        return result.Model;
    }

    public async Task<ErgazomenosOrarioDto> CreateErgazomenosOrario(ErgazomenosOrarioDto dto)
    {
        string url = $"{baseUrl}/CreateErgazomenosOrario";
        var result = await httpSvc.PostJson<ErgazomenosOrarioDto>(url, dto, null, toasterShowError);
        return result.Model;
    }

    public async Task<ErgazomenosOrarioDto> UpdateErgazomenosOrario(ErgazomenosOrarioDto dto)
    {
        string url = $"{baseUrl}/UpdateErgazomenosOrario";
        // Update goes out as PUT, while create uses POST, each to its own action path.
        var result = await httpSvc.PutJson<ErgazomenosOrarioDto>(url, dto, null, toasterShowError);
        return result.Model;
    }

    public async Task DeleteErgazomenosOrario(int Id)
    {
        // The id travels in the URL path, and no model is read back.
        string url = $"{baseUrl}/DeleteErgazomenosOrario/{Id}";
        await httpSvc.Delete(url, null, toasterShowError);
    }

    public async Task<VardiologioDto> GetVardiologio(SubsetRequest subsetRequest)
    {
        // Uses an absolute path, so changing baseUrl does not move this call or the other
        // vardiologio calls.
        string url = "/api/vardiologio/GetVardiologio";
        var result = await httpSvc.PostJson<VardiologioDto>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    public async Task<VardiologioDto> SetVardiologio(VardiologioDto vardiologioDto)
    {
        string url = "/api/vardiologio/SetVardiologio";
        // Passes ShowVardiologioSaved as the success callback, so a toast appears only after a
        // successful save.
        var result = await httpSvc.PostJson<VardiologioDto>(url, vardiologioDto, ShowVardiologioSaved, toasterShowError);
        return result.Model;
    }

    public async Task<Subset<OrarioDetailDto>> GetOrariaListSubset(SubsetRequest subsetRequest)
    {
        string url = "/api/vardiologio/GetOrariaListSubset";
        var result = await httpSvc.PostJson<Subset<OrarioDetailDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    public async Task<Subset<ErgazomenosForVardiesDto>> GetErgazomenoiForVardiesSubset(SubsetRequest subsetRequest)
    {
        string url = "/api/vardiologio/GetErgazomenoiForVardiesSubset";
        var result = await httpSvc.PostJson<Subset<ErgazomenosForVardiesDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    public async Task YpologismosLeptonEvdomadiaios()
    {
        string url = $"{baseUrl}/YpologismosLeptonEvdomadiaios";
        // Posts a null body and expects no model back.
        await httpSvc.PostJson(url, null, ShowYpologismosSuccess, toasterShowError);
    }

    /// <summary>
    /// Success callback for SetVardiologio that shows a fixed success toast.
    /// </summary>
    private void ShowVardiologioSaved()
    {
        toaster.Success("Το βαρδιολόγιο αποθηκεύτηκε με επιτυχία", "Επεξεργασία");
    }

    /// <summary>
    /// Success callback for YpologismosLeptonEvdomadiaios.
    /// </summary>
    private void ShowYpologismosSuccess()
    {
        toaster.Success("Ο Υπολογισμός Λεπτών Εβδομαδιαίως εκτελέσετηκε με επιτυχία", "Επιτυχία");
    }
}
