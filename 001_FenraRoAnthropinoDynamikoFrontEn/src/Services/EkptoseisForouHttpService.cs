/*
 * HTTP client for four paged lookups on one controller route. It derives from BaseHttpService
 * rather than CrudHttpService and declares no CRUD members itself. Every method follows the same
 * pattern: build "{baseUrl}/{method name}", POST the SubsetRequest as JSON with null in the third
 * argument, and return the response's Model.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class EkptoseisForouHttpService : BaseHttpService
  {
    public EkptoseisForouHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
    {
      this.baseUrl = $"/{BaseEkptoseisForouController.ControllerApiRoute}";
    }
    public async Task<Subset<ForosEkptosiDto>> GetSubsetForosEkptosi(SubsetRequest subsetRequest)
    {

      // nameof ties the URL to the method name, for example "{baseUrl}/GetSubsetForosEkptosi", so
      // renaming any of these four methods changes the endpoint it calls.
      var url = $"{this.baseUrl}/{nameof(GetSubsetForosEkptosi)}";

      // The subset request goes in the POST body, not the query string, and the same holds for the
      // other three methods.
      var result = await httpSvc.PostJson<Subset<ForosEkptosiDto>>(url, subsetRequest, null, toasterShowError);

      return result.Model;
    }
    public async Task<Subset<ForosKlimakaMeiosisEkptosisDto>> GetSubsetForosKlimakaMeiosisEkptosis(SubsetRequest subsetRequest)
    {
      var url = $"{this.baseUrl}/{nameof(GetSubsetForosKlimakaMeiosisEkptosis)}";

      var result = await httpSvc.PostJson<Subset<ForosKlimakaMeiosisEkptosisDto>>(url, subsetRequest, null, toasterShowError);

      return result.Model;
    }
    public async Task<Subset<ForosEkptosiAnapiriasDto>> GetSubsetForosEkptosiAnapirias(SubsetRequest subsetRequest)
    {
      // Same pattern as the methods above; only the method name in the path and the DTO type of
      // the returned subset differ.
      var url = $"{this.baseUrl}/{nameof(GetSubsetForosEkptosiAnapirias)}";
      var result = await httpSvc.PostJson<Subset<ForosEkptosiAnapiriasDto>>(url, subsetRequest, null, toasterShowError);
      return result.Model;
    }
    public async Task<Subset<ForosEkptosiProstatevomenouMelousDto>> GetSubsetForosEkptosiProstatevomenouMelous(SubsetRequest subsetRequest)
    {
      // The path ends in "GetSubsetForosEkptosiProstatevomenouMelous", taken from this method's
      // name.
      var url = $"{this.baseUrl}/{nameof(GetSubsetForosEkptosiProstatevomenouMelous)}";
      var result = await httpSvc.PostJson<Subset<ForosEkptosiProstatevomenouMelousDto>>(url, subsetRequest, null, toasterShowError);
      return result.Model;
    }

  }
}
