/*
 * Reads Doy entries through CrudHttpClient.GetJson, either the whole list or one entry by id. On
 * failure both return null after the default error toast.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class DoyHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/Doy";

        public DoyHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<ICollection<DoyDto>> GetAll()
        {
            string finalUrl = _baseUrl;
            return await _crudHttpClient.GetJson<ICollection<DoyDto>>(finalUrl);
        }

        public async Task<DoyDto> GetById(int id)
        {
            // The id becomes the last path segment, so 7 gives "/api/Doy/7".
            string finalUrl = _baseUrl + "/" + id;
            return await _crudHttpClient.GetJson<DoyDto>(finalUrl);
        }
    }
}
