/*
 * Client for ErgazomenosEntaksiDto records keyed by int. The constructor sets baseUrl to the
 * ErgazomenosEntaksi route under the same EntaksiApochorisi prefix as the sibling services.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgazomenosEntaksiHttpService : CrudHttpService<ErgazomenosEntaksiDto, int>
    {
        public ErgazomenosEntaksiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/EntaksiApochorisi/ErgazomenosEntaksi";
        }
    }
}
