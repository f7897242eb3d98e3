/*
 * A typed CRUD HTTP client for ErgodotisLogariasmosDto records keyed by int. It points the shared
 * CrudHttpService logic at one API route.
 */
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.Http;

public class ErgodotisLogariasmosHttpService : CrudHttpService<ErgodotisLogariasmosDto, int>
{
    public ErgodotisLogariasmosHttpService(
        CrudHttpClient http, 
        IServiceProvider serviceProvider) 
        : base(http, serviceProvider)
    {
        // The route must be set in the constructor, because the inherited CRUD calls build their
        // requests from baseUrl.
        base.baseUrl = "/api/ErgodotisLogariasmos";
    }
}
