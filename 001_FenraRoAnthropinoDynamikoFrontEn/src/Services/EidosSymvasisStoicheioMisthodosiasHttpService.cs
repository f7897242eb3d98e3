/*
 * CRUD HTTP service for EidosSymvasisStoicheioMisthodosiasDto records keyed by int. It adds a
 * paged list query and two bulk operations on the same controller route. Each custom call appends
 * its own method name to baseUrl, sends the request and returns the Model of the response.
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
  public class EidosSymvasisStoicheioMisthodosiasHttpService : CrudHttpService<EidosSymvasisStoicheioMisthodosiasDto, int>
  {
    public EidosSymvasisStoicheioMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      this.baseUrl = $"/{BaseEidosSymvasisStoicheiaMisthodosiasController.ControllerApiRoute}";
    }

    public async Task<Subset<EidosSymvasisStoicheioMisthodosiasListDto>> GetListSubset(SubsetRequest subsetRequest)
    {
      return await GetSubset<EidosSymvasisStoicheioMisthodosiasListDto>(subsetRequest, nameof(GetListSubset));
    }

    public async Task<bool> InsertFromProtypa(InsertProtypaToEidosSymvasisDto dto)
    {

      // The dto is POSTed as JSON to "{baseUrl}/InsertFromProtypa", and the bool in the response's
      // Model is returned.
      var url = $"{this.baseUrl}/{nameof(InsertFromProtypa)}";

      var response = await httpSvc.PostJson<bool>(url, dto, null, toasterShowError);

      return response.Model;
    }

    public async Task<bool> CopyStoicheiaFromEidosSymvasisToOther(int eidosSymvasisIdProsAntigrafi, int selectedEidosSymvasisId)
    {
      // Both ids travel as path segments in argument order, so passing 5 and 8 requests
      // "{baseUrl}/CopyStoicheiaFromEidosSymvasisToOther/5/8"; swapping the arguments swaps the
      // segments. The request is sent as a GET, not a POST.
      var url = $"{this.baseUrl}/{nameof(CopyStoicheiaFromEidosSymvasisToOther)}/{eidosSymvasisIdProsAntigrafi}/{selectedEidosSymvasisId}";

      var response = await httpSvc.GetJson<bool>(url, null, toasterShowError);

      return response.Model;
    }

  }
}
