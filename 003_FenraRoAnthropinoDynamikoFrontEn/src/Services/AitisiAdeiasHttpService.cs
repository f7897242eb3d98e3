/*
 * Client-side service that sends AitisiAdeias operations to the server's HTTP API and returns the
 * deserialized results. It inherits the generic CRUD calls from CrudHttpService for
 * AitisiAdeiasDto keyed by int, and the constructor points the shared baseUrl at one controller
 * route. Each added method builds an endpoint URL and sends the request through httpSvc. Most of
 * them then unwrap the Model of the result. Several show a toaster message on success or pass
 * toasterShowError to report failures.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class AitisiAdeiasHttpService : CrudHttpService<AitisiAdeiasDto, int>
    {
        public AitisiAdeiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Setting this here makes the inherited CRUD calls and the methods below that prefix
            // their URLs with baseUrl target the same route. GetAdeiologio,
            // GetOriaAdeionEtousErgazomenou and GetPosostaApousionMonadas use their own fixed
            // paths instead.
            baseUrl = $"/api/Adeia/AitisiAdeias";
        }

        public async Task<Subset<AitisiAdeiasListDto>> GetAdeiesListSubset(SubsetRequest subsetRequest)
        {
            // Delegates to the inherited GetSubset and passes GetListSubset as the action name.
            // The rows come back as AitisiAdeiasListDto rather than full DTOs.
            return await GetSubset<AitisiAdeiasListDto>(subsetRequest, "GetListSubset");
        }

        //GetAdeiologio
        public async Task<AdeiologioDto> GetAdeiologio(SubsetRequest subsetRequest)
        {
            string url = "/api/Adeia/GetAdeiologio";

            // Failures are reported through toasterShowError. The caller receives only the Model
            // part of the result.
            return (await httpSvc.PostJson<AdeiologioDto>(url, subsetRequest, onError: toasterShowError)).Model;
        }

        public async Task<OriaAdeionErgazomenouResponse> GetOriaAdeionEtousErgazomenou(int etos, GetOriaErgazomenouRequest aitisiAdeiasRequestDto)
        {
            // The etos argument goes into the route and the request object becomes the POST body.
            string url = $"api/Adeia/GetImeresOrionKaiAdeionErgazomenou/{etos}";

            // ?.Model yields null when PostJson returns no result.
            return (await httpSvc.PostJson<OriaAdeionErgazomenouResponse>(url, aitisiAdeiasRequestDto, onError: toasterShowError))?.Model;
        }

        public async Task<List<KeliApousionMonadasDto>> GetPosostaApousionMonadas(GetPosostaApousionMonadasRequest req)
        {
            string url = $"api/Adeia/GetPosostaApousionMonadas";

            return (await httpSvc.PostJson<List<KeliApousionMonadasDto>>(url, req, onError: toasterShowError))?.Model;
        }

        public async Task DeleteDiastimaAdeias(int diastimaAdeiasId)
        {
            // The id travels in the route, so no body is sent.
            string url = $"{baseUrl}/DeleteDiastimaAdeias/{diastimaAdeiasId}";

            Action deleteCompletedCall = () =>
            {
                toaster.Success("Το διάστημα διαγράφηκε με επιτυχία");
            };

            // Nothing is returned, so the outcome reaches the user only through the success toast
            // or toasterShowError.
            await httpSvc.Delete(url, deleteCompletedCall, toasterShowError);
        }

        public async Task<MethodResult<AitisiAdeiasDto>> EktelesiEnergeiasAitisisAdeias(AitisiAdeiasActions action, AitisiAdeiasDto aitisi)
        {
            // The enum value is interpolated by name into the route, so each action maps to its
            // own path segment.
            string url = $"{baseUrl}/EktelesiEnergeiasAitisisAdeias/{action}";

            Action actionCompleted = () =>
            {
                // GetDescription supplies the action's display text for the toast.
                toaster.Success($"Η {action.GetDescription()} της αίτησης εκτελέστηκε με επιτυχία");
            };

            // The whole MethodResult is returned rather than just Model, so the caller can inspect
            // the result as well as the updated DTO.
            return await httpSvc.PostJson<AitisiAdeiasDto>(url, aitisi, actionCompleted, toasterShowError);
        }

        //GetAitisiAdeiasDeletionArgs
        public async Task<AitisiAdeiasDeleteDependenciesResponse> GetAitisiAdeiasDeletionArgs(AitisiAdeiasDeleteDependenciesRequest req)
        {
            string url = $"{baseUrl}/GetAitisiAdeiasDeletionArgs";

            return (await httpSvc.PostJson<AitisiAdeiasDeleteDependenciesResponse>(url, req, onError: toasterShowError)).Model;
        }

        //GetKathariDiarkeiaDiastimatosAitisis
        public async Task<MethodResult<decimal>> GetKathariDiarkeiaDiastimatosAitisis(AitisiAdeiasDiastimaBaseDto diastima, int ergazomenosId)
        {
            string url = $"{baseUrl}/GetKathariDiarkeiaDiastimatosAitisis/{ergazomenosId}";

            // No success or error callback is passed, so nothing is shown to the user. The caller
            // gets the full MethodResult carrying the decimal.
            return (await httpSvc.PostJson<decimal>(url, diastima));
        }

        public async Task<List<MazikiEnergeiaErrorDto>> AnadomisiEgkriseonAitiseon(SubsetRequest subsetRequest)
        {
            string url = $"{baseUrl}/AnadomisiEgkriseonAitiseon";

            Action actionCompleted = () =>
            {
                toaster.Success("Η ενέργεια εκτελέστηκε με επιτυχία");
            };

            // Only a success toast is attached here. The caller receives the
            // MazikiEnergeiaErrorDto list, or null if no result comes back.
            return (await httpSvc.PostJson<List<MazikiEnergeiaErrorDto>>(url, subsetRequest, actionCompleted))?.Model;
        }

        public async Task<List<AntistoixisiEidonAdeiasAitiseonAdeionResponse>> AntistoixisiEidonAdeiasAitiseonAdeion(AntistoixisiEidonAdeiasAitiseonAdeionRequest req)
        {
            string url = $"{baseUrl}/AntistoixisiEidonAdeiasAitiseonAdeion";
            Action actionCompleted = () =>
            {
                toaster.Success("Η ενέργεια εκτελέστηκε με επιτυχία");
            };

            // This follows the same pattern as AnadomisiEgkriseonAitiseon: only a success toast,
            // with Model unwrapped through ?.Model.
            return (await httpSvc.PostJson<List<AntistoixisiEidonAdeiasAitiseonAdeionResponse>>(url, req, actionCompleted))?.Model;

        }


        public async Task<List<VisibleAdeiologioViewModeInfoDto>> GetVisibleAdeiologioViewModesInfo()
        {
            string url = $"{baseUrl}/VisibleAdeiologioViewModesInfo";

            // A plain GET with no body or callbacks, whose Model is read directly from the result.
            return (await httpSvc.GetJson<List<VisibleAdeiologioViewModeInfoDto>>(url)).Model;
        }
    }
}
