/*
 * Client for ErgazomenosLogariasmosDto records keyed by int. The constructor sets baseUrl to the
 * ErgazomenosLogariasmoi route, which is a top-level API path.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgazomenosLogariasmosHttpService : CrudHttpService<ErgazomenosLogariasmosDto, int>
    {
        public ErgazomenosLogariasmosHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/ErgazomenosLogariasmoi";
        }
    }
}
