/*
 * Loads all EidiAnagnoristikonEggrafon entries from an endpoint under /api/ofeiletes through
 * CrudHttpClient.GetJson; on failure it returns null after the default error toast.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class EidiAnagnoristikonEggrafonHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/ofeiletes/EidiAnagnoristikonEggrafon";

        public EidiAnagnoristikonEggrafonHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<ICollection<EidosAnagnoristikouEggrafouDto>> GetAll()
        {
            string finalUrl = _baseUrl;
            return await _crudHttpClient.GetJson<ICollection<EidosAnagnoristikouEggrafouDto>>(finalUrl);
        }
    }
}
