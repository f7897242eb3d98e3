/*
 * Extends ErgazomenosProsopikoHttpService with three calls: a paged list, a dated snapshot lookup
 * and an Excel download. The constructor sets baseUrl to the ErgazomenosProsopiko route. The three
 * added methods ignore baseUrl and use fixed absolute paths, so changing baseUrl affects only the
 * inherited calls.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class ErgazomenosMisthodosiaHttpService : ErgazomenosProsopikoHttpService
  {
    public ErgazomenosMisthodosiaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      this.baseUrl = $"/{BaseErgazomenosProsopikoController.ControllerApiRoute}";
    }

    public async Task<Subset<ErgazomenosMisthodosiaSnapshotDto>> GetErgazomenosMisthodosiaListSubset(SubsetRequest subsetRequest)
    {

      // This path is hard-coded, so renaming the method does not change it, unlike the
      // nameof-based URLs in the sibling services.
      var url = "/api/ErgazomenosMisthodosia/GetListSubset";

      var result = await httpSvc.PostJson<Subset<ErgazomenosMisthodosiaSnapshotDto>>(url, subsetRequest, null, toasterShowError);

      return result.Model;
    }


    public async Task<ErgazomenosSnapshotDto> GetErgazomenosMisthodosiaSnapshot(ErgazomenosWithDateRequest request)
    {
      // This call targets a different controller route from the other two methods and posts the
      // request object as JSON.
      var url = "/api/ErgazomenosMisthodosiaCustomPolicies/GetErgazomenosMisthodosiaSnapshot";
      var result = await httpSvc.PostJson<ErgazomenosSnapshotDto>(url, request, null, toasterShowError);
      return result.Model;
    }
    public async Task DownloadErgazomenoiMisthodosiasExcel(SubsetRequest subsetRequest)
    {

      var url = "/api/ErgazomenosMisthodosia/DownloadErgazomenoiMisthodosiasExcel";

      // The download result is not read; the method completes once DownloadFile does.
      var result = await httpSvc.DownloadFile(url, subsetRequest, null, toasterShowError);

    }

  }
}
