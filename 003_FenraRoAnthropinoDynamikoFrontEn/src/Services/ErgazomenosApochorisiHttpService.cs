/*
 * Client for ErgazomenosApochorisiDto records keyed by int. Its only logic is the constructor,
 * which sets baseUrl to a route nested under the EntaksiApochorisi API.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgazomenosApochorisiHttpService : CrudHttpService<ErgazomenosApochorisiDto, int>
    {
        public ErgazomenosApochorisiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/EntaksiApochorisi/ErgazomenosApochorisi";
        }
    }
}
