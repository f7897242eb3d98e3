/*
 * Binds the CRUD base to "/api/StoicheioMisthodosiasEktyposi". Its subset call returns the same
 * StoicheioMisthodosiasEktyposiDto type used for single records, not a separate list type.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class StoicheioMisthodosiasEktyposiHttpService : CrudHttpService<StoicheioMisthodosiasEktyposiDto, int>
    {
        public StoicheioMisthodosiasEktyposiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/StoicheioMisthodosiasEktyposi";
        }

        public async Task<Subset<StoicheioMisthodosiasEktyposiDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            // nameof gives "GetListSubset", so the method name and the value GetSubset receives
            // always change together.
            return await GetSubset<StoicheioMisthodosiasEktyposiDto>(subsetRequest, nameof(GetListSubset));
        }
    }
}
