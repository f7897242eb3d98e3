/*
 * Client for EidosEggrafouDto records keyed by int; it adds nothing to CrudHttpService except
 * setting the inherited baseUrl to /api/EidosEggrafou in its constructor.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EidosEggrafouHttpService : CrudHttpService<EidosEggrafouDto, int>
{
    public EidosEggrafouHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/EidosEggrafou";
    }
}
