/*
 * Plain CRUD service for TrapezaDto whose only change is to point the inherited calls at
 * /api/Trapeza.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class TrapezaHttpService : CrudHttpService<TrapezaDto, int>
{
    public TrapezaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Trapeza";
    }
}
