/*
 * Wraps the MoriodotiseisErgazomenoi API on top of the inherited CRUD HTTP service. Each method
 * builds a URL from baseUrl, makes a GET or POST through the inherited httpSvc and returns the
 * response Model. Write operations pass a callback that shows a confirmation toast, and every call
 * passes the inherited toasterShowError for failures.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class MoriodotiseisErgazomenoiHttpService : CrudHttpService<MoriodotisiErgazomenosDetailDto, int>
{
    IToaster _toaster;

    public MoriodotiseisErgazomenoiHttpService(CrudHttpClient http, IServiceProvider serviceProvider, IToaster toaster) : base(http, serviceProvider)
    {
        // Set after the base constructor has run, so every URL built by the methods below starts
        // with this prefix.
        baseUrl = "/api/MoriodotiseisErgazomenoi";
        _toaster = toaster;
    }

    public async Task<Subset<MoriodotisiErgazomenosListDto>> GetSubsetMoriodotiseisErgazomenoi(SubsetRequest subsetRequest)
    {
        var url = baseUrl + "/GetListSubset";
        return (await httpSvc.PostJson<Subset<MoriodotisiErgazomenosListDto>>(url, subsetRequest, null, toasterShowError)).Model;
    }
    public async Task<List<MoriodotisiErgazomenosDetailDto>> GetMoriodotisiErgazomenosMeSxetizomenes(int moriodotisiErgazomenosId)
    {
        var url = $"{baseUrl}/GetMoriodotisiErgazomenosMeSxetizomenes/{moriodotisiErgazomenosId}";
        return (await httpSvc.GetJson<List<MoriodotisiErgazomenosDetailDto>>(url, null, toasterShowError)).Model;
    }
    public virtual async Task<AddErgazomenousInMoriodotisiResponse> CreateMass(AddErgazomenousInMoriodotisiRequest dto)
    {
        var url = $"{baseUrl}/CreateMass";
        // The lambda is the success handler and toasterShowError the error handler. The method
        // returns the response's Model.
        var result = (await httpSvc.PostJson<AddErgazomenousInMoriodotisiResponse>(url, dto, () =>
        {
            toaster.Success("Η δημιουργία των εγγραφών ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }, toasterShowError)).Model;

        return result;
    }
    public async Task<decimal> RecalculateVathmologia(MoriodotisiErgazomenosBaseDto moriodotisiErgazomenosListDto)
    {
        var url = $"{baseUrl}/RecalculateVathmologia";
        // The recalculated score comes back as a bare decimal in the response Model.
        var result = (await httpSvc.PostJson<decimal>(url, moriodotisiErgazomenosListDto, () =>
        {
            toaster.Success("Η Βαθμολογία Ενημερώθηκε", "Επιτυχία");
        }, toasterShowError)).Model;
        return result;
    }

    public async Task EpanaypologismosMoriodotisiErgazomenos(EpanaypologismosMoriodotisiErgazomenosRequest request)
    {
        var url = $"{baseUrl}/EpanaypologismosMoriodotisiErgazomenos";
        // Calls the PostJson overload that takes no result type, so nothing is returned to the
        // caller and the outcome is reported through the toasts.
        await httpSvc.PostJson(url, request, () =>
        {
            toaster.Success("Ο Επαναυπολογισμος ολοκληρώθηκε επιτυχώς", "Επιτυχία");
        }, toasterShowError);
    }

}
