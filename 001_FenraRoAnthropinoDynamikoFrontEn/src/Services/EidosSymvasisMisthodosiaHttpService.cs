/*
 * CRUD HTTP service for EidosSymvasisMisthodosiaDetailDto records keyed by int, with no members
 * beyond the inherited CRUD calls.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class EidosSymvasisMisthodosiaHttpService : CrudHttpService<EidosSymvasisMisthodosiaDetailDto, int>
  {
    public EidosSymvasisMisthodosiaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      // This runs after the base constructor, so it replaces any baseUrl the base assigned.
      this.baseUrl = $"/{BaseEidosSymvasisMisthodosiaController.ControllerApiRoute}";
    }

  }
}
