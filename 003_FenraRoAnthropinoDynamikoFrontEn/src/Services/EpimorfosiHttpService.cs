/*
 * Client for EpimorfosiDto records keyed by int, built on CrudHttpService and pointed at
 * /api/Morfosi/Epimorfosi through the inherited baseUrl.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EpimorfosiHttpService : CrudHttpService<EpimorfosiDto, int>
{
    public EpimorfosiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Morfosi/Epimorfosi";
    }
}
