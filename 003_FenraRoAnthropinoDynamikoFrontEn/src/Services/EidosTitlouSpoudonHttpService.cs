/*
 * Client for EidosTitlouSpoudonDto records keyed by int, built on CrudHttpService; unlike the
 * plain resource clients, its route sits under the /api/Morfosi prefix.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EidosTitlouSpoudonHttpService : CrudHttpService<EidosTitlouSpoudonDto, int>
{
    public EidosTitlouSpoudonHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Morfosi/EidosTitlouSpoudon";
    }
}
