/*
 * CRUD HTTP service for EidosMisthodosiasIstorikoDto records keyed by int. Unlike the detail/list
 * split in the sibling services, its list query returns the same DTO type that the CRUD operations
 * use.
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
  public class EidosMisthodosiasIstorikoHttpService : CrudHttpService<EidosMisthodosiasIstorikoDto, int>
  {
    public EidosMisthodosiasIstorikoHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      this.baseUrl = $"/{BaseEidosMisthodosiasIstorikoController.ControllerApiRoute}";
    }

    public async Task<Subset<EidosMisthodosiasIstorikoDto>> GetListSubset(SubsetRequest subsetRequest)
    {
      // The string passed is this method's own name, so a rename here changes what GetSubset
      // receives.
      return await GetSubset<EidosMisthodosiasIstorikoDto>(subsetRequest, nameof(GetListSubset));
    }
  }
}
