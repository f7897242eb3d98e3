/*
 * Plain CRUD service for OrarioVardiaDto at /api/VardiaOrariou. Its constructor also writes a
 * console line on each creation.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class VardiaOrariouHttpService : CrudHttpService<OrarioVardiaDto, int>
{
    public VardiaOrariouHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/VardiaOrariou";
        // This line appears once for each instance the service provider creates.
        Console.WriteLine("VardiaOrariouHttpService created");
    }
}
