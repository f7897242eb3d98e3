/*
 * Binds the CRUD base to "/api/ProtypoEidikisFormasAnalysis" for
 * ProtypoEidikisFormasAnalysiDetailDto and adds a paged subset call typed to
 * ProtypoEidikisFormasAnalysiListDto.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class ProtypoEidikisFormasAnalysisHttpService : CrudHttpService<ProtypoEidikisFormasAnalysiDetailDto, int>
    {
        public ProtypoEidikisFormasAnalysisHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
            this.baseUrl = "/api/ProtypoEidikisFormasAnalysis";
        }

        public async Task<Subset<ProtypoEidikisFormasAnalysiListDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            // nameof yields the string "GetListSubset", so renaming this method changes the value
            // handed to GetSubset along with the request.
            return await GetSubset<ProtypoEidikisFormasAnalysiListDto>(subsetRequest, nameof(GetListSubset));
        }
    }
}
