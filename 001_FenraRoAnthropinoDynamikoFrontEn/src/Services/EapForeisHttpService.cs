/*
 * Client-side CRUD service for EapForeasKratiseonDto records keyed by int; the constructor only
 * points the inherited CRUD calls at the controller's API route.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.Core.Models;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class EapForeisHttpService : CrudHttpService<EapForeasKratiseonDto, int>
  {
    public EapForeisHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
    {
      this.baseUrl = $"/{BaseEapForeaKratisisController.ControllerApiRoute}";
    }
  }
}
