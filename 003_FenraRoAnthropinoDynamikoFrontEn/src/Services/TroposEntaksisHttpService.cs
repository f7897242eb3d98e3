/*
 * Plain CRUD service for TroposEntaksisDto at /api/EntaksiApochorisi/TroposEntaksis. Like its
 * Apochorisis sibling, the DTO comes from DataModel.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class TroposEntaksisHttpService : CrudHttpService<TroposEntaksisDto, int>
{
    public TroposEntaksisHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/EntaksiApochorisi/TroposEntaksis";
    }
}
