/*
 * Client-side HTTP wrapper for payroll contracts at /api/SymvaseisMisthodosias, built on the same
 * CRUD base. It fetches a paged list by POSTing the SubsetRequest, and it posts a request that
 * updates the amounts of a contract, showing a toast on success.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class SymvasiMisthodosiasHttpService : CrudHttpService<SymvasiMisthodosiasMePeriferiakousDto, int>
{
    public SymvasiMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = $"/api/SymvaseisMisthodosias";
    }

    public async Task<Subset<SymvasiMisthodosiasMePeriferiakousDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        // Fixed action name, so renaming GetListSubset leaves this endpoint unchanged.
        string url = baseUrl + "/GetFullSubsetMisthodosias";
        // Only an error callback is given, so a successful fetch shows no toast.
        var methodResult = await httpSvc.PostJson<Subset<SymvasiMisthodosiasMePeriferiakousDto>>(url, subsetRequest, onError: toasterShowError);

        return methodResult.Model;
    }

    public async Task EnimerosiPosonSymvasisErgani(EnimerosiSymvasiErganiRequestDto requestDto)
    {
        // Built from nameof, so here a rename does change the endpoint.
        string url = baseUrl + "/" + nameof(EnimerosiPosonSymvasisErgani);
        Action successAction = () =>
        {
            toaster.Success("Τα Ποσά στην Σύμβαση Εργάνη ενημερώθηκαν!");
        };
        // Nothing from the response is returned; callers learn of failure only through the error
        // toast.
        await httpSvc.PostJson(url, requestDto, successAction, onError: toasterShowError);
    }
}
