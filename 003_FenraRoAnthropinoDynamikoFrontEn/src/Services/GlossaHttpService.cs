/*
 * Points the inherited generic CRUD operations for GlossaDto, keyed by int, at the nested
 * /api/Morfosi/Glossa route and adds nothing else.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class GlossaHttpService : CrudHttpService<GlossaDto, int>
    {
        public GlossaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Morfosi/Glossa";
        }
    }
}
