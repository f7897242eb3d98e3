/*
 * A typed HTTP client for payroll calculation groups. The inherited CRUD calls work on
 * OmadaYpologismouMisthodosiasDto with int keys, and GetListSubset adds a subset request that
 * returns lighter list DTOs.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class OmadaYpologismouMisthodosiasHttpService : CrudHttpService<OmadaYpologismouMisthodosiasDto, int>
    {
        public OmadaYpologismouMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // This is set in the constructor body, so it takes effect only after the base
            // constructor has run.
            baseUrl = "/api/OmadaYpologismouMisthodosias";
        }

        public async Task<Subset<OmadaYpologismouMisthodosiasListDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            return await GetSubset<OmadaYpologismouMisthodosiasListDto>(subsetRequest, "GetListSubset");
        }
    }
}
