/*
 * Plain CRUD service for YgeionomikiEpitropiDto. It only sets the base address to
 * /api/YgeionomikiEpitropi for the inherited calls.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class YgeionomikiEpitropiHttpService : CrudHttpService<YgeionomikiEpitropiDto, int>
{
    public YgeionomikiEpitropiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/YgeionomikiEpitropi";
    }
}
