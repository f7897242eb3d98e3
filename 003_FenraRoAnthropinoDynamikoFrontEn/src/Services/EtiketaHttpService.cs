/*
 * Binds the inherited generic CRUD operations for EtiketaDto, keyed by int, to the /api/Etiketa
 * route and adds no calls of its own.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class EtiketaHttpService : CrudHttpService<EtiketaDto, int>
    {
        public EtiketaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Etiketa";
        }
    }
}
