/*
 * Points the inherited generic CRUD operations for ForeasEpimorfosisDto, keyed by int, at the
 * nested /api/Morfosi/ForeasEpimorfosis route and adds nothing else.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ForeasEpimorfosisHttpService : CrudHttpService<ForeasEpimorfosisDto, int>
    {
        public ForeasEpimorfosisHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Morfosi/ForeasEpimorfosis";
        }
    }
}
