/*
 * Loads the fiscal years from the settings endpoint, wrapped in a MethodResult.
 */
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class EtosXrisisHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/Settings/EtiXrisis";

        public EtosXrisisHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<MethodResult<IList<FinanceEtosDto>>> GetAll()
        {
            string finalUrl = _baseUrl;
            // On a transport or status failure the whole MethodResult is null rather than a failed
            // result, so callers have to check for both.
            return await _crudHttpClient.GetJson<MethodResult<IList<FinanceEtosDto>>>(finalUrl);
        }
    }
}
