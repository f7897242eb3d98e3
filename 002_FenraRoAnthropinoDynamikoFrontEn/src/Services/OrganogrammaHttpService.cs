/*
 * Client-side gateway from the front end to the organogramma HTTP API. It inherits the generic
 * CRUD plumbing and overrides create, update and delete to target the Organogramma sub-route. It
 * adds calls for versions, phases, unit trees, parent links and data-state errors. Every call goes
 * through the shared httpSvc client. Failures are passed to toasterShowError, and mutating calls
 * show a Greek success toast. Most methods return the deserialized Model from the response, and
 * the route prefix comes from baseUrl, which the constructor sets before any call can run.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataCollections;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public class OrganogrammaHttpService : CrudHttpService<OrganogrammaDto, int>
{
    /// <summary>
    /// Sets baseUrl for this resource. Every method except GetFaseisOrganogrammatosAsync builds its
    /// route from it.
    /// </summary>
    public OrganogrammaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Organogramma";
    }

    public async Task<List<OrganogrammaDto>> GetOrganogrammataAsync()
    {
        var result = await httpSvc.GetJson<List<OrganogrammaDto>>($"{baseUrl}/Organogrammata", onError: toasterShowError);
        return result.Model;
    }

    public async Task< List<OrganogrammaFasiDto> > GetFaseisOrganogrammatosAsync(DateTime? apo, DateTime? eos = null, int? organogrammaId = null)
    {
        // The optional segments are appended in a fixed order: organogramma filter, then start
        // date, then end date. With organogrammaId null, the route goes straight from
        // FaseisOrganogrammatos/ to the date segments.
        string url = $"api/Organogramma/FaseisOrganogrammatos/{OrganogrammaIdToUrl(organogrammaId)}{DateToUrl(apo)}{DateToUrl(eos)}";
        var result = await httpSvc.GetJson<List<OrganogrammaFasiDto>>($"{url}", onError: toasterShowError);
        return result.Model;
    }

    public async Task<List<OrganogrammaVersionDto>> GetOrganogrammaVersionsAsync(int organogrammaId)
    {
        var result = await httpSvc.GetJson<List<OrganogrammaVersionDto>>($"{baseUrl}/Versions/{organogrammaId}", onError: toasterShowError);
        return result.Model;
    }

    public async Task<NTree<MonadaMeGoneaDto>> GetTreeMeGoneaAsync(int versionId, int? monadaId = null, uint? maxVathos = null)
    {
        // The unit id and depth limit are optional trailing segments, added through NullableToUrl
        // after the version id.
        var result = await httpSvc.GetJson<NTree<MonadaMeGoneaDto>>($"{baseUrl}/TreeMeGonea/ByVersionId/{versionId}{NullableToUrl(monadaId)}{NullableToUrl(maxVathos)}", onError: toasterShowError);
        return result.Model;
    }

    public async Task<NTree<MonadaBaseDto>> GetTreeBaseAsync(int versionId, int? monadaId = null, uint? maxVathos = null)
    {
        // Same route shape as GetTreeMeGoneaAsync, but under TreeBase. The result is a tree of the
        // base unit DTO.
        var result = await httpSvc.GetJson<NTree<MonadaBaseDto>>($"{baseUrl}/TreeBase/ByVersionId/{versionId}{NullableToUrl(monadaId)}{NullableToUrl(maxVathos)}", onError: toasterShowError);
        return result.Model;
    }

    public override async Task<OrganogrammaDto> Create(OrganogrammaDto dto)
    {
        // The success lambda runs as a callback of the request, so the toast is tied to the call's
        // outcome rather than to this method returning.
        var result = await httpSvc.PostJson<OrganogrammaDto>($"{baseUrl}/Organogramma", dto, () => toaster.Success($"Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), onError: toasterShowError);

        return result.Model;
    }

    public override async Task<OrganogrammaDto> Update(OrganogrammaDto dto)
    {
        var result = await httpSvc.PutJson<OrganogrammaDto>($"{baseUrl}/Organogramma", dto, () => toaster.Success($"Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία"), onError: toasterShowError);

        return result.Model;
    }

    public override async Task Delete(int id)
    {
        string url = $"{baseUrl}/Organogramma/{id}";
        await httpSvc.Delete(url, () => toaster.Success($"Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), onError: toasterShowError);
    }

    public async Task<OrganogrammaVersionDto> CreateVersion(OrganogrammaVersionDto dto)
    {
        var result = await httpSvc.PostJson<OrganogrammaVersionDto>($"{baseUrl}/Version", dto, () => toaster.Success($"Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), onError: toasterShowError);

        return result.Model;
    }

    public async Task<OrganogrammaVersionDto> UpdateVersion(OrganogrammaVersionDto dto)
    {
        var result = await httpSvc.PutJson<OrganogrammaVersionDto>($"{baseUrl}/Version", dto, () => toaster.Success($"Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία"), onError: toasterShowError);

        return result.Model;
    }

    public async Task DeleteVersion(int id)
    {
        string url = $"{baseUrl}/Version/{id}";
        await httpSvc.Delete(url, () => toaster.Success($"Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), onError: toasterShowError);
    }

    public async Task ForceMoveOrganogrammaVersion(int versionId, DateTime apo)
    {
        // Sends a PATCH with no body. The version id and the new start date travel only in the
        // route.
        string url = $"{baseUrl}/Force/VersionApo/{versionId}/{DateToUrl(apo)}";
        await httpSvc.Patch(url, () => toaster.Success($"Η αλλαγή της ημερομηνίας έναρξης της έκδοσης άλλαξε με επιτυχία", "Αλλαγή ημερομηνίας"), onError: toasterShowError);
    }

    public async Task<int> CreateMonadaMeGonea(MonadaMeGoneaDto dto)
    {
        // The server answers with a bare int, which is returned as is.
        var result = await httpSvc.PostJson<int>($"{baseUrl}/MonadaMeGonea", dto, () => toaster.Success($"Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), onError: toasterShowError);

        return result.Model;
    }

    public async Task GoneasMonadas(int versionId, int monadaId)
    {
        // Only the version and unit are sent, with no parent id. Its success toast reports a
        // detach.
        string url = $"{baseUrl}/GoneasMonadas/{versionId}/{monadaId}";
        await httpSvc.Patch(url, () => toaster.Success($"Η αποσύνδεση της εγγραφής ολοκληρώθηκε με επιτυχία", "Αποσύνδεση"), onError: toasterShowError);
    }

    public async Task SetGoneaMonadas(int versionId, int monadaId, int goneasId, bool includeChildren)
    {
        // includeChildren is interpolated as a C# bool, so the segment reads True or False.
        string url = $"{baseUrl}/GoneasMonadas/{versionId}/{monadaId}/{goneasId}/{includeChildren}";
        await httpSvc.Patch(url, () => toaster.Success($"Η σύνδεση της εγγραφής ολοκληρώθηκε με επιτυχία", "Αποσύνδεση"), onError: toasterShowError);
    }

    public async Task<bool> DropGoneaMonadas(int versionId, int monadaId, int goneasId, bool includeChildren, int seiraEmfanisis)
    {
        // The flag starts false and is set only inside the success callback. The method therefore
        // reports true just when that callback has run before Patch completes.
        bool done = false;
        // Extends the SetGoneaMonadas route with the display order as a fifth segment.
        string url = $"{baseUrl}/GoneasMonadas/{versionId}/{monadaId}/{goneasId}/{includeChildren}/{seiraEmfanisis}";
        await httpSvc.Patch(url, () => { done = true; toaster.Success($"Η μετακίνηση της εγγραφής ολοκληρώθηκε με επιτυχία", "Μετακίνηση"); }, onError: toasterShowError);
        return done;
    }

    public async Task<IEnumerable<MonadaBaseDto>> GetInactiveMonades(int versionId)
    {
        var result = await httpSvc.GetJson<IEnumerable<MonadaBaseDto>>($"{baseUrl}/InactiveMonades/{versionId}", onError: toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Produces an optional path segment with its own trailing slash. For example, 7 gives
    /// "WithOrganogrammaId/7/" and null gives an empty string, so the segment vanishes from the
    /// route.
    /// </summary>
    protected string OrganogrammaIdToUrl(int? organogrammaId)
    {
        if (!organogrammaId.HasValue)
        {
            return string.Empty;
        }
        return $"WithOrganogrammaId/{organogrammaId}/";
    }

    public async Task<Subset<ErrorDto>> LoadOrganogrammaDataStateErrors(int? startIndex = null, int? length = null)
    {
        string url = $"{baseUrl}/DataStateErrors";
        // The paging values are positional path segments. For example, startIndex 20 and length 10
        // give DataStateErrors/20/10, and with neither the bare route is used. A length given
        // without a startIndex takes the first slot after DataStateErrors.
        if (startIndex is not null)
        {
            url += $"/{startIndex.Value}";
        }
        if (length is not null)
        {
            url += $"/{length.Value}";
        }
        var result = await httpSvc.GetJson<Subset<ErrorDto>>(url, onError: toasterShowError);
        return result.Model;
    }
}
