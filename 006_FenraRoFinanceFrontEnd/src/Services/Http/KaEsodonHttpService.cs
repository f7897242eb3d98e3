/*
 * Loads the KaEsodon entries and always gives the caller a list, never null.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class KaEsodonHttpService
    {
        protected readonly CrudHttpClient _crudHttpClient;
        private const string _baseUrl = "/api/kaesodon";
     
        public KaEsodonHttpService(CrudHttpClient crudHttpClient)
        {
            _crudHttpClient = crudHttpClient;
        }

        public async Task<List<KAEsodonResponceEntry>> GetAll()
        {
	        string finalUrl = $"{_baseUrl}/GetAll";
	        KaEsodonListResponce response = await _crudHttpClient.GetJson<KaEsodonListResponce>(finalUrl);
	        // The pattern match is false for a null response, which GetJson returns on failure,
	        // and for any status other than Ok. Both cases give an empty list.
	        return response is {StatusCode: MethodStatusCode.Ok} ? response.Entries.ToList() : new List<KAEsodonResponceEntry>();
        }
    }
}
