/*
 * Plain CRUD service for TroposApochorisisDto at /api/EntaksiApochorisi/TroposApochorisis. Its DTO
 * comes from the DataModel namespace, not DomainLogic.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class TroposApochorisisHttpService : CrudHttpService<TroposApochorisisDto, int>
{
    public TroposApochorisisHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/EntaksiApochorisi/TroposApochorisis";
    }
}
