/*
 * Client-side HTTP access to ApdProtypo records and their Eggrafi entries, built on
 * CrudHttpService. Each method builds a URL from baseUrl and calls one of httpSvc's JSON helpers.
 * It passes the toaster callbacks as onSuccess/onError and returns the result's Model. Reads pass
 * only an error callback. Writes also pass a success toast.
 */
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class ApdProtypoHttpService : CrudHttpService<ApdProtypoDto, int>
{
    public ApdProtypoHttpService(CrudHttpClient taldevelHttpClient , IServiceProvider serviceProvider):base(taldevelHttpClient, serviceProvider)
    {
        // Every URL in this class starts from this value. For example, GetEggrafesBySymvasiId(7)
        // requests "/api/ApdProtypo/GetEggrafesBySymvasiId/7".
        this.baseUrl = "/api/ApdProtypo";
    }
    
    public async Task<ApdProtypoDto> GetApdProtypoDtoByIdWithPerigrafes(int apdProtypoId)
    {
        var url = $"{this.baseUrl}/GetApdProtypoDtoByIdWithPerigrafes/{apdProtypoId}";
        // Only onError is passed, so a successful read shows no toast.
        var methodResult = await httpSvc.GetJson<ApdProtypoDto>(url,  onError: this.toasterShowError);
        return methodResult.Model;
    }

    public async Task<List<ApdProtypoEggrafiDto>> GetEggrafesBySymvasiId(int symvasiId)
    {
        var url = $"{this.baseUrl}/GetEggrafesBySymvasiId/{symvasiId}";
        var methodResult = await httpSvc.GetJson<List<ApdProtypoEggrafiDto>>(url,
            onError: this.toasterShowError);
        return methodResult.Model;
    }

    /// <summary>
    /// This overrides the base update so that the PUT goes to the UpdateApdProtypo action. The
    /// record's identity travels inside the dto body, not in the URL.
    /// </summary>
    public override async Task<ApdProtypoDto> Update(ApdProtypoDto dto)
    {
        var url = $"{this.baseUrl}/UpdateApdProtypo";
        var methodResult = await httpSvc.PutJson<ApdProtypoDto>(url, dto , onSuccess: this.showToastUpdate, onError: this.toasterShowError);
        return methodResult.Model;
    }

    /// <summary>
    /// This overrides the base delete. The id is appended to the DeleteApdProtypo path, and no body
    /// is sent.
    /// </summary>
    public override async Task Delete(int id)
    {
        var url = $"{this.baseUrl}/DeleteApdProtypo/{id}";
        await httpSvc.Delete(url, onSuccess: this.showToastDelete, onError: toasterShowError);
    }
    
    /// <summary>
    /// The Eggrafi create, update and delete methods use their own endpoints and their own
    /// success-toast callbacks, separate from the parent record's methods.
    /// </summary>
    public async Task<ApdProtypoEggrafiDto> CreateApdProtypoEggrafi(ApdProtypoEggrafiDto dto)
    {
        var url = $"{this.baseUrl}/CreateApdProtypoEggrafi";
        var methodResult = await httpSvc.PostJson<ApdProtypoEggrafiDto>(url, dto, onSuccess: this.showToastCreate, onError: this.toasterShowError);
        return methodResult.Model;
    }
    
    public async Task<ApdProtypoEggrafiDto> UpdateApdProtypoEggrafi(ApdProtypoEggrafiDto dto)
    {
        var url = $"{this.baseUrl}/UpdateApdProtypoEggrafi";
        var methodResult = await httpSvc.PutJson<ApdProtypoEggrafiDto>(url, dto, onSuccess: this.showToastUpdateEggrafi, onError: this.toasterShowError);
        return methodResult.Model;
    }
    
    public async Task DeleteApdProtypoEggrafi(int eggrafiId)
    {
        var url = $"{this.baseUrl}/DeleteApdProtypoEggrafi/{eggrafiId}";
        await httpSvc.Delete(url, onSuccess: this.showToastDeleteEggrafi, onError: toasterShowError);
    }
    
    /// <summary>
    /// These helpers are passed as onSuccess callbacks. Each shows one fixed Greek success message
    /// with a title.
    /// </summary>
    private void showToastUpdate()
    {
        toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
    }
    private void showToastDelete()
    {
        toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
    }
    private void showToastCreate()
    {
        toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
    }
    private void showToastUpdateEggrafi()
    {
        toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
    }
    private void showToastDeleteEggrafi()
    {
        toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
    }
}
