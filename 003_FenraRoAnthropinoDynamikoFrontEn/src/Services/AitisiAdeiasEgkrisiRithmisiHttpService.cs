/*
 * HTTP client for the AitisiAdeiasEgkrisiRithmisi endpoints, extending CrudHttpService typed on
 * the detail DTO with an int key, with added list-subset query and EidosAdeiasRythmisis delete
 * calls.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AitisiAdeiasEgkrisiRithmisiHttpService : CrudHttpService<AitisiAdeiasEgkrisiRithmisiDetailDto, Int32>
{
    public AitisiAdeiasEgkrisiRithmisiHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
        : base(http, serviceProvider)
    {
        this.baseUrl = "/api/Adeia/AitisiAdeiasEgkrisiRithmisi";
    }

    public async Task<Subset<AitisiAdeiasEgkrisiRithmisiListDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        // Calls the base GetSubset with the list DTO type, not the detail DTO the class is typed
        // on.
        return await this.GetSubset<AitisiAdeiasEgkrisiRithmisiListDto>(subsetRequest, "GetListSubset");
    }

    public async Task DeleteEidosAdeiasRythmisis(int eidosAdeiasRythmisiId)
    {
        string url = $"{this.baseUrl}/DeleteEidosAdeiasRythmisis/{eidosAdeiasRythmisiId}";
        // The id goes into the URL path; the first callback shows a success toast, and the second
        // handles errors.
        await this.httpSvc.Delete(url, () => 
        { 
            toaster.Success("Το Είδος Αδείας διαγράφηκε με επιτυχία");
        }, this.toasterShowError);
    }
}
