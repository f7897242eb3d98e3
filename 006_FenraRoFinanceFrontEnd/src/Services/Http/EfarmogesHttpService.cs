/*
 * Loads the full Efarmoges list through CrudHttpClient.GetJson; on failure it returns null after
 * the default error toast.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class EfarmogesHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/Efarmoges";

        public EfarmogesHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<ICollection<EfarmogiDto>> GetAll()
        {
            string finalUrl = _baseUrl;
            return await _crudHttpClient.GetJson<ICollection<EfarmogiDto>>(finalUrl);
        }
    }
}
