/*
 * Reuses every call of ErgazomenoiEggrafaHttpService but sends them to a different controller
 * route. The constructor body runs after the base constructor, so its baseUrl assignment replaces
 * whatever the base set.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using System;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
  public class ErgazomenoiMisthodosiaEggrafaHttpService : ErgazomenoiEggrafaHttpService
  {
    public ErgazomenoiMisthodosiaEggrafaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
      this.baseUrl = $"/{BaseErgazomenoiMisthodosiaEggrafaController.ControllerApiRoute}";
    }
  }
}
