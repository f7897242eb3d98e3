/*
 * Plain CRUD service for TitlosSpoudonDto. It only points the inherited calls at
 * /api/Morfosi/TitlosSpoudon and adds no members.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class TitlosSpoudonHttpService : CrudHttpService<TitlosSpoudonDto, int>
{
    public TitlosSpoudonHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/Morfosi/TitlosSpoudon";
    }
}
