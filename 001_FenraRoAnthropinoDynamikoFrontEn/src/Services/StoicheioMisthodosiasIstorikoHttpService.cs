/*
 * Binds the CRUD base to "/api/StoicheioMisthodosiasIstoriko". Its subset call returns the same
 * StoicheioMisthodosiasIstorikoDto type used for single records, not a separate list type.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class StoicheioMisthodosiasIstorikoHttpService : CrudHttpService<StoicheioMisthodosiasIstorikoDto, int>
    {
        public StoicheioMisthodosiasIstorikoHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/StoicheioMisthodosiasIstoriko";
        }

        public async Task<Subset<StoicheioMisthodosiasIstorikoDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            // nameof gives "GetListSubset", so the method name and the value GetSubset receives
            // always change together.
            return await GetSubset<StoicheioMisthodosiasIstorikoDto>(subsetRequest, nameof(GetListSubset));
        }
    }
}
