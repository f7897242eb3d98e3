/*
 * Client-side HTTP wrapper for the payroll item group resource at /api/StoicheioMisthodosiasOmada,
 * built on a generic CRUD base that supplies httpSvc, toaster and toasterShowError. It adds a
 * paged list fetch through the base GetSubset and a single list-row update that shows a success
 * toast.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class StoicheioMisthodosiasOmadaHttpService : CrudHttpService<StoicheioMisthodosiasOmadaDetailDto, int>
{
    public StoicheioMisthodosiasOmadaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = $"/api/StoicheioMisthodosiasOmada";
    }


    public async Task<Subset<StoicheioMisthodosiasOmadaListDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        // Passes its own method name as a string, so renaming this method changes the value sent
        // to GetSubset.
        return await GetSubset<StoicheioMisthodosiasOmadaListDto>(subsetRequest, nameof(GetListSubset));
    }

    public async Task<StoicheioMisthodosiasOmadaListDto> UpdateListItem(StoicheioMisthodosiasOmadaListDto dto)
    {
        // Gives "/api/StoicheioMisthodosiasOmada/UpdateListItem"; renaming the method also changes
        // the endpoint.
        string url = baseUrl + "/" + nameof(UpdateListItem);
        var methodResult = await httpSvc.PutJson<StoicheioMisthodosiasOmadaListDto>(url, dto, this.ShowUpdateSuccess, toasterShowError);

        return methodResult.Model;
    }

    /// <summary>
    /// Success callback for UpdateListItem; errors go through toasterShowError instead.
    /// </summary>
    void ShowUpdateSuccess()
    {
        toaster.Success($"Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
    }
}
