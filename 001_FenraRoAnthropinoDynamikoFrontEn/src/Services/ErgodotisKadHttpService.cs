/*
 * Client for the /api/ErgodotisKad endpoints. It extends CrudHttpService for IkaKadErgodotisDto
 * keyed by int, and adds two calls: a paged list query through the base GetSubset helper, and a
 * plain GET of activity KAD entries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class ErgodotisKadHttpService : CrudHttpService<IkaKadErgodotisDto, int>
{
    public ErgodotisKadHttpService(
        CrudHttpClient http,
        IServiceProvider serviceProvider
        ) : base(http, serviceProvider)
    {
        baseUrl = "/api/ErgodotisKad";
    }

    public async Task<Subset<IkaKadErgodotisDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        // Passes this method's own name as a string, so renaming the method changes what the base
        // helper receives.
        return await GetSubset<IkaKadErgodotisDto>(subsetRequest, nameof(GetListSubset));
    }

    public async Task<List<IkaKadDrastiriotitasEtairiasDto>> GetIkaKadErgodoti()
    {
        var url = $"{baseUrl}/IkaKadErgodoti";
        var response = await httpSvc.GetJson<List<IkaKadDrastiriotitasEtairiasDto>>(url, null, toasterShowError);
        return response.Model;
    }
}
