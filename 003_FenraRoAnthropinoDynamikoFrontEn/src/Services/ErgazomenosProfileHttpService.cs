/*
 * Reads and updates ErgazomenosProfileDto over HTTP. Unlike the sibling services, it extends
 * BaseHttpService rather than the CRUD base and adds two calls of its own, both built on baseUrl
 * and reporting errors through toasterShowError.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    [Authorize]
    public class ErgazomenosProfileHttpService : BaseHttpService
    {
        public ErgazomenosProfileHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/ErgazomenosProfile";
        }

        public async Task<ErgazomenosProfileDto?> GetProfileById(int id)
        {
            // The id goes in the path: id 7 gives /api/ErgazomenosProfile/GetById/7.
            var url = $"{this.baseUrl}/GetById/{id}";
            var result = await httpSvc.GetJson<ErgazomenosProfileDto?>(url, onError: toasterShowError);
            return result.Model;
        }

        public async Task<int?> UpdateEikonaErgazomenou(ErgazomenosProfileDto dto)
        {
            var url = baseUrl + "/UpdateEikonaErgazomenou";
            // The first callback runs on success and shows an update-complete toast. The response
            // Model is an int?.
            var resultRequest = await httpSvc.PostJson<int?>(url, dto, () =>
            {
                toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
            }, onError: this.toasterShowError);
            return resultRequest.Model;
        }
    }
}
