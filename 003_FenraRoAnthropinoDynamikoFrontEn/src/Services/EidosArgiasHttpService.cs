/*
 * Client for EidosArgiasDto records keyed by int, built on the generic CrudHttpService and pointed
 * at /api/EidosArgias through the inherited baseUrl.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EidosArgiasHttpService : CrudHttpService<EidosArgiasDto, int>
{
    public EidosArgiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/EidosArgias";
    }
}
