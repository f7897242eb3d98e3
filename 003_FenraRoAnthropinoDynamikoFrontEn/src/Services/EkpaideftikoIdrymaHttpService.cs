/*
 * Client for EkpaideftikoIdrymaDto records keyed by int, built on CrudHttpService; its route sits
 * under the /api/Morfosi prefix like the other Morfosi clients.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EkpaideftikoIdrymaHttpService : CrudHttpService<EkpaideftikoIdrymaDto, int>
{
    public EkpaideftikoIdrymaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Morfosi/EkpaideftikoIdryma";
    }
}
