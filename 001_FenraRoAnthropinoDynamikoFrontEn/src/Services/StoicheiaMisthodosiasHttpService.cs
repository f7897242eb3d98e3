/*
 * Binds the CRUD base to "/api/StoicheioMisthodosiasProtypo" for StoicheioMisthodosiasProtypoDto
 * and adds a subset call typed to StoicheioMisthodosiasProtypoListDto.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class StoicheiaMisthodosiasHttpService : CrudHttpService<StoicheioMisthodosiasProtypoDto, int>
    {
        public StoicheiaMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/StoicheioMisthodosiasProtypo";
        }

        public async Task<Subset<StoicheioMisthodosiasProtypoListDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            // The name passed is the literal "GetListSubset" from nameof, so renaming the method
            // changes what GetSubset receives.
            return await GetSubset<StoicheioMisthodosiasProtypoListDto>(subsetRequest, nameof(GetListSubset));
        }
    }
}
