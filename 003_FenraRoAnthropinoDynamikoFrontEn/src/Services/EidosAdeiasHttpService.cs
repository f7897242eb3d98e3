/*
 * Client-side HTTP access to the EidosAdeias endpoints, built on the generic CRUD base service for
 * EidosAdeiasDto keyed by int. Each method builds a URL from baseUrl, calls the shared httpSvc
 * with toasterShowError as its error handler, and returns the Model of the response. List queries
 * go out as GET or POST, and template documents are uploaded, deleted and downloaded through the
 * same route.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core;
using FenraRo.Core.Models;
using Sotsera.Blazor.Toaster;
using System.Net.Http.Json;
using System.Text.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class EidosAdeiasHttpService : CrudHttpService<EidosAdeiasDto, int>
    {
        public EidosAdeiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
            : base(http, serviceProvider)
        {
            // Every method below builds its URL from this value, so changing it moves all requests
            // of this service at once.
            baseUrl = "/api/Adeia/EidosAdeias";
        }

        public async Task<List<EidosAdeiasDto>> GetAllEidiAdeias()
        {
            string postUrl = $"{baseUrl}/GetAllEidiAdeias";
            var res = await httpSvc.GetJson<List<EidosAdeiasDto>>(postUrl, null, toasterShowError);
            return res.Model;
        }

        public async Task<List<EidosAdeiasDto>> GetEnergaEidiAdeias()
        {
            string postUrl = $"{baseUrl}/GetEnergaEidiAdeias";
            var res = await httpSvc.GetJson<List<EidosAdeiasDto>>(postUrl, null, toasterShowError);
            return res.Model;
        }

        /// <summary>
        /// Sends a GET with no filter to the same path that the overload below uses with POST.
        /// </summary>
        public async Task<List<EidosAdeiasDto>> GetEidiAdeiasKatalliliaGiaEisagogiSeOrio()
        {
            string postUrl = $"{baseUrl}/EidiAdeiasKatalliliaGiaEisagogiSeOrio";
            var res = await httpSvc.GetJson<List<EidosAdeiasDto>>(postUrl, null, toasterShowError);
            return res.Model;
        }

        /// <summary>
        /// When onDate is null the request carries DateTime.Now, the client's local time at the
        /// moment of the call.
        /// </summary>
        public async Task<List<EidosAdeiasDto>> GetEidiAdeiasKatalliliaGiaEisagogiSeOrio(int ergazomenosId, DateTime? onDate = null)
        {
            string postUrl = $"{baseUrl}/EidiAdeiasKatalliliaGiaEisagogiSeOrio";

            var request = new ErgazomenosWithDateRequest
            {
                ErgazomenosId = ergazomenosId,
                ImerominiaPouAfora = onDate ?? DateTime.Now
            };

            var res = await httpSvc.PostJson<List<EidosAdeiasDto>>(postUrl, request, null, toasterShowError);
            return res.Model;
        }

        public async Task<List<EidosAdeiasDto>> GetEidiAdeiasGiaAitisiAdeias(EidiAdeiasAitisisRequest request)
        {
            string postUrl = $"{baseUrl}/GetEidiAdeiasGiaAitisiAdeiasErgazomenou";
            var res = await httpSvc.PostJson<List<EidosAdeiasDto>>(postUrl, request, null, toasterShowError);
            return res.Model;           
        }

        /// <summary>
        /// The dto and the file contents go out together in one PostFiles request; the returned dto
        /// is whatever the server sends back in Model.
        /// </summary>
        public async Task<EidosAdeiasProtypoEggrafoDto> UploadEggrafo(EidosAdeiasProtypoEggrafoDto dto, ICollection<TaldevelStreamContent> files)
        {
            string postUrl = $"{baseUrl}/UploadEggrafo";
            var res = await httpSvc.PostFiles<EidosAdeiasProtypoEggrafoDto>(postUrl, dto, files, null, toasterShowError);
            return res.Model;
        }

        public async Task DeleteEggrafo(EidosAdeiasProtypoEggrafoDto dto)
        {
            string postUrl = $"{baseUrl}/DeleteEggrafo";
            // The bool result is discarded, so callers learn of a failure only through the toaster
            // error handler.
            await httpSvc.PostJson<bool>(postUrl, dto, null, toasterShowError);
        }

        public async Task DownloadFile(Guid dmsId)
        {
            // The Guid is placed directly in the path in its default hyphenated string form.
            string postUrl = $"{baseUrl}/DownloadFile/{dmsId}";
            await httpSvc.DownloadFile(postUrl, null, toasterShowError);
        }
    }
}
