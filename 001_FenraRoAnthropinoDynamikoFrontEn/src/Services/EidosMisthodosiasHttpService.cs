/*
 * CRUD HTTP service for EidosMisthodosiasDetailDto records keyed by int. It adds one query that
 * returns a paged list in the separate EidosMisthodosiasListDto shape from the same route.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using System;
using System.Threading.Tasks;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class EidosMisthodosiasHttpService : CrudHttpService<EidosMisthodosiasDetailDto, int>
  {
    public EidosMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      this.baseUrl = $"/{BaseEidosMisthodosiasController.ControllerApiRoute}";
    }

    public async Task<Subset<EidosMisthodosiasListDto>> GetListSubset(SubsetRequest subsetRequest)
    {
      // nameof yields the literal "GetListSubset", so renaming this method changes the string
      // handed to the base GetSubset call.
      return await GetSubset<EidosMisthodosiasListDto>(subsetRequest, nameof(GetListSubset));
    }
  }
}
