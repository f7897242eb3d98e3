/*
 * Loads the whole DimotikaDiamerismata list from a fixed endpoint through CrudHttpClient.GetJson,
 * so a failure shows the default error toast and returns null.
 */
using FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class DimotikaDiamerismataHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/DimotikaDiamerismata";

        public DimotikaDiamerismataHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<DimotikaDiamerismataListResponse> GetAll()
        {
            string finalUrl = _baseUrl;
            return await _crudHttpClient.GetJson<DimotikaDiamerismataListResponse>(finalUrl);
        }
    }
}
