/*
 * A routable, authorized Blazor page for one Ergani file record. It loads an existing record by
 * id, or starts a blank one, and lets the user edit it, add or remove employees, run an error
 * check, and save, create or delete the record. It also edits a deserialized XML employee list
 * held in a document store. LoadData builds Model, the ErgazomenoiArcheiou observable copy and the
 * EditContext, and every place that assigns Model rebuilds the other two so the grid and
 * validation track the new object. The employee picker opens after
 * SetErgazomenosSelectionInitialFilters seeds its filters, and OnSelectedErgazomenoiChanged closes
 * it and clears them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Validators;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Pair = FenraRo.AnthropinoDynamiko.Utilities.Pair<int, string>;

#pragma warning disable CS1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergani;

[Route("/ArcheiaErgani/{ArcheioErganiId:int}/")]
[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class ArcheiaErganiDetail : ComponentBase
{
    /// <summary>
    /// Bound to the current Model instance, so it is recreated whenever Model is replaced;
    /// otherwise Validate would check the old object.
    /// </summary>
    private EditContext _editContext;
    [Parameter] public int? ArcheioErganiId { get; set; }
    [Inject] public ArcheiaErganiHttpService ArcheiaErganiHttpService { get; set; }
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
    [Inject] public NavigationManager NavManager { get; set; }
    [Inject] public IToaster _toaster { get; set; }
    public bool IsLoading { get; set; }
    public bool HasElegxosSfalmatonExecuted { get; set; }
    public ErganiArcheioDetailDto Model { get; set; }
    public List<Pair> TypoiArcheiouErganiPairs { get; set; }
    public ObservableCollection<ErganiArcheioErgazomenosDto> ErgazomenoiArcheiou { get; set; } = new();
    public ObservableCollection<ArcheioErganiSfalma> Sfalmata { get; set; } = new();
    public int? IdToDelete { get; set; }
    public bool IsAddErgazomenousModalOpen { get; set; }
    public ErganiArcheioErgazomenosDto? ErganiArcheioErgazomenosToRemove { get; set; }
    public SubsetRequest? ErgazomenoiSubsetRequest { get; set; }
    public ErgazomenoiEAType ErgazomenoiXml { get; set; }
    /// <summary>
    /// True when any employee has Id 0, meaning it was added on this page but not yet persisted; a
    /// null Model or list gives false.
    /// </summary>
    public bool ErgazomenoiNeedSave => Model?.Ergazomenoi?.Any(e => e.Id == 0) == true;

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        await LoadData();
        TypoiArcheiouErganiPairs = await PairsHttpService.GetEnumPairs("TyposArcheiouErgani");
        // A new record (Id 0), or one already of Parakataxi, Epistrofi, Lixi or
        // ErgodotikiAnaforaSyllogou, cannot be switched to the four types filtered out below.
        // Other existing records keep the full list. Must run after LoadData because it reads
        // Model.
        if (Model.Id == 0 || Model.TyposArcheiouErgani is TyposArcheiouErgani.Parakataxi
                or TyposArcheiouErgani.Epistrofi
                or TyposArcheiouErgani.Lixi
                or TyposArcheiouErgani.ErgodotikiAnaforaSyllogou)
        {
            TypoiArcheiouErganiPairs =
                TypoiArcheiouErganiPairs.Where(x => x.Key is not (int)TyposArcheiouErgani.Katathesi
                    and not (int)TyposArcheiouErgani.PraxiAnagnorisis
                    and not (int)TyposArcheiouErgani.ErgodotikiAnaforaEllinikouDimosiou
                    and not (int)TyposArcheiouErgani.ErgodotikiAnaforaEpixeirisis).ToList();
        }

        IsLoading = false;
    }

    private async Task LoadData()
    {
        // A missing, zero or negative id means create mode. That gives a blank model with an empty
        // employee list, so later adds need no null check.
        if (ArcheioErganiId.HasValue && ArcheioErganiId.Value > 0)
        {
            Model = await ArcheiaErganiHttpService.GetById(ArcheioErganiId.Value);
            // The XML is fetched only when the record has a DmsId; otherwise ErgazomenoiXml stays
            // null.
            if (Model.DmsId != null)
            {
                ErgazomenoiXml = await ArcheiaErganiHttpService.GetXmlDeserializedByDmsId(Model.Id, Model.DmsId.Value);
            }
        }
        else
        {
            Model = new ErganiArcheioDetailDto
            {
                Ergazomenoi = new List<ErganiArcheioErgazomenosDto>()
            };
        }

        ErgazomenoiArcheiou = new ObservableCollection<ErganiArcheioErgazomenosDto>(Model.Ergazomenoi);
        _editContext = new EditContext(Model);
    }
    
    private void SetErgazomenosSelectionInitialFilters()
    {
        // Unsaved records get no filters and leave any existing ErgazomenoiSubsetRequest as it
        // was.
        if (Model.Id == 0)
        {
            return;
        }

        // Page size is 25. Parakataxi filters on contract start date and Lixi on contract end
        // date, both from the check date or today if none, formatted year-month-day. Other types
        // get no filter.
        ErgazomenoiSubsetRequest = new SubsetRequest { Length = 25 };
        switch (Model.TyposArcheiouErgani)
        {
            case TyposArcheiouErgani.Parakataxi:
                ErgazomenoiSubsetRequest.Filters.Add(new PropertyFilter("ApoImerominiaApoSymvasis",
                    (Model.ImerominiaElegxouSymvaseon ?? DateTime.Now).ToString("yyyy-MM-dd")));
                break;
            case TyposArcheiouErgani.Lixi:
                ErgazomenoiSubsetRequest.Filters.Add(new PropertyFilter("ApoImerominiaEosSymvasis",
                    (Model.ImerominiaElegxouSymvaseon ?? DateTime.Now).ToString("yyyy-MM-dd")));
                break;
        }
    }

    private async Task OnGetExportArcheioErganiSfalmataClicked()
    {
        if (!_editContext.Validate())
        {
            _toaster.Error("Η φόρμα δεν είναι Έγκυρη");
            return;
        }

        // Old results and the flag are cleared before the call so stale errors are not shown. A
        // null or empty result leaves the empty collection, and the flag then means the check ran
        // and found nothing.
        Sfalmata = new ObservableCollection<ArcheioErganiSfalma>();
        IsLoading = true;
        HasElegxosSfalmatonExecuted = false;
        var sfalmata = await ArcheiaErganiHttpService.GetExportArcheioErganiSfalmata(Model.Id);
        if (sfalmata is not null && sfalmata.Any())
        {
            Sfalmata = new ObservableCollection<ArcheioErganiSfalma>(sfalmata);
        }

        IsLoading = false;
        HasElegxosSfalmatonExecuted = true;
    }

    private async Task onRemoveErgazomenosConfirmed()
    {
        await DeleteErgazomenos();
    }

    private async Task DeleteErgazomenos()
    {
        // Looked up before the list is filtered so its AFM is still available for the XML step
        // below. Matching is by ErgazomenosId, not row Id, so unsaved rows with Id 0 can also be
        // removed.
        var ergazomenosFromModel = Model.Ergazomenoi.FirstOrDefault(e => e.ErgazomenosId == ErganiArcheioErgazomenosToRemove.ErgazomenosId);
        // Only persisted rows (Id above 0) call the server; unsaved rows are dropped locally only.
        if (ErganiArcheioErgazomenosToRemove?.Id > 0)
        {
            await ArcheiaErganiHttpService.DeleteErgazomenos(ErganiArcheioErgazomenosToRemove.Id);
        }

        Model.Ergazomenoi = Model.Ergazomenoi.Where(e => e.ErgazomenosId != ErganiArcheioErgazomenosToRemove.ErgazomenosId).ToList();
        ErgazomenoiArcheiou = new ObservableCollection<ErganiArcheioErgazomenosDto>(Model.Ergazomenoi);
        ErganiArcheioErgazomenosToRemove = null;
        // Removes every XML row whose f_afm equals the removed employee's AFM, keeping the edited
        // file in step with the employee list.
        if (ErgazomenoiXml?.ErgazomenoiEA.Any() == true)
        {
            List<ErgazomenoiEATypeErgazomenoiEA> ergazomenoiEATypes = ErgazomenoiXml.ErgazomenoiEA.ToList();
            ergazomenoiEATypes = ergazomenoiEATypes.Where(e => e.f_afm != ergazomenosFromModel.ErgazomenosAfm).ToList();
            ErgazomenoiXml.ErgazomenoiEA = ergazomenoiEATypes.ToArray();
        }
    }

    private async Task OnSaveClicked()
    {
        if (!_editContext.Validate())
        {
            _toaster.Error("Η φόρμα δεν είναι Έγκυρη");
            return;
        }

        IsLoading = true;
        // Same id test as LoadData decides update versus create. A null update result ends the
        // save and keeps the user's unsaved edits in Model.
        if (ArcheioErganiId.HasValue && ArcheioErganiId.Value > 0)
        {
            var result = await ArcheiaErganiHttpService.Update(Model);
            if (result is null)
            {
                IsLoading = false;
                return;
            }

            Model = result;
            ErgazomenoiArcheiou = new ObservableCollection<ErganiArcheioErgazomenosDto>(Model.Ergazomenoi);
            _editContext = new EditContext(Model);
        }
        else
        {
            // The created record replaces Model, and navigation to its id route reopens the page
            // in edit mode.
            Model = await ArcheiaErganiHttpService.Create(Model);
            ErgazomenoiArcheiou = new ObservableCollection<ErganiArcheioErgazomenosDto>(Model.Ergazomenoi);
            _editContext = new EditContext(Model);

            NavManager.NavigateTo($"/ArcheiaErgani/{Model.Id}");
        }

        IsLoading = false;
    }

    private async Task DeleteRow()
    {
        // Runs only when an id was set. It clears the id and returns to the list, since this
        // record no longer exists.
        if (IdToDelete is not null)
        {
            await ArcheiaErganiHttpService.Delete((int)IdToDelete);
            IdToDelete = null;
            NavManager.NavigateTo("/ArcheiaErgani");
        }
    }
    private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> selectedErgazomenoi)
    {
        if (selectedErgazomenoi is null)
        {
            return;
        }

        Model.Ergazomenoi ??= new List<ErganiArcheioErgazomenosDto>();
        foreach (var selected in selectedErgazomenoi)
        {
            // Skips employees already linked to this record by employee id, so selecting someone
            // twice adds one row.
            if (!Model.Ergazomenoi.Any(e =>
                    e.ErgazomenosId == selected.Id && e.ArcheioErganiId == Model.Id))
            {
                var archeioErganiErgazomenos = new ErganiArcheioErgazomenosDto
                {
                    ErgazomenosId = selected.Id,
                    ArcheioErganiId = Model.Id,
                    ErgazomenosOnoma = selected.Onoma,
                    ErgazomenosEponimo = selected.Eponimo,
                    ErgazomenosAfm = selected.Afm,
                    ErgazomenosKodikos = selected.Kodikos,
                    ErgazomenosAmka = selected.Amka,
                    ErgazomenosOnomaMitros = selected.OnomaMitros,
                    ErgazomenosOnomaPatros = selected.OnomaPatros
                };
                // New rows carry Id 0, which makes ErgazomenoiNeedSave true until the record is
                // saved.
                Model.Ergazomenoi.Add(archeioErganiErgazomenos);
            }
        }
        ErgazomenoiArcheiou = new ObservableCollection<ErganiArcheioErgazomenosDto>(Model.Ergazomenoi);

        // Closing the modal and dropping the request makes the next open rebuild the filters from
        // the current model.
        IsAddErgazomenousModalOpen = false;
        ErgazomenoiSubsetRequest = null;
    }


    private void OnAddErgazomenousOnArcheioErganiClicked()
    {
        SetErgazomenosSelectionInitialFilters();
        IsAddErgazomenousModalOpen = true;
    }
    
    private async Task OnExportFileClicked()
    {
        await ArcheiaErganiHttpService.ExportArcheioErgani(Model.Id);
    }

    private async Task OnExportSavedFileClicked()
    {
        // Requires Model.DmsId to have a value; the null-forgiving Value access throws if it is
        // null.
        await ArcheiaErganiHttpService.ExportEditedArcheioErgani(Model.Id, Model.DmsId!.Value);
    }
    private async Task OnSaveFileClicked()
    {
        var request = new ArcheioErganiDmsRequest
        {
            ArcheioErganiId = Model.Id,
            Edited = ErgazomenoiXml,
        };
        // Sends the locally edited XML. A non-null response replaces the local copy; null keeps
        // the user's edits.
        var result = await ArcheiaErganiHttpService.SaveDmsFileArcheiouErgani(request);
        if (result is not null)
        {
            ErgazomenoiXml = result;
        }
    }

    private async Task OnSyncFileWithModelClicked()
    {
        var request = new ArcheioErganiDmsRequest
        {
            ArcheioErganiId = Model.Id,
            Edited = ErgazomenoiXml,
        };
        // Same request as saving, sent to the sync call, with the same handling of the result.
        var result = await ArcheiaErganiHttpService.SyncArcheioErganiWithDmsFile(request);
        if (result is not null)
        {
            ErgazomenoiXml = result;
        }
    }

    private void UpdateHandler(GridCommandEventArgs args)
    {
        var item = (ErgazomenoiEATypeErgazomenoiEA)args.Item;
        // The edited grid row is matched to the stored XML row by f_afm, taking the first match.
        // Only the five fields below are copied back; every other field of the stored row keeps
        // its value.
        var itemToBeUpdated = ErgazomenoiXml.ErgazomenoiEA.FirstOrDefault(x => x.f_afm == item.f_afm);
        itemToBeUpdated.f_days_right = item.f_days_right;
        itemToBeUpdated.f_days_received = item.f_days_received;
        itemToBeUpdated.f_apodoxes = item.f_apodoxes;
        itemToBeUpdated.f_apodoxes_sup = item.f_apodoxes_sup;
        itemToBeUpdated.f_comments = item.f_comments;
    }
}
