/*
 * Loads the full Epaggelmata list through CrudHttpClient.GetJson; on failure it returns null after
 * the default error toast.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class EpaggelmataHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/Epaggelmata";

        public EpaggelmataHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<ICollection<EpaggelmaDto> > GetAll()
        {
            string finalUrl = _baseUrl;
            return await _crudHttpClient.GetJson<ICollection<EpaggelmaDto> >(finalUrl);
        }
    }
}
