/*
 * Shows a grid of ErgazomenosApochorisiDto records for the employee given by ErgazomenosId. On
 * start it adds a filter on that id and loads the TropoiApochorisis pairs. LoadSubset then fetches
 * each subset through the HTTP service using the base SubsetRequest. SelectedForEdit and
 * SelectedForDeleteId hold the record picked for editing or deletion; the create, delete and close
 * handlers set or clear them, and the last three reload the grid. Incoming Eggrafa are narrowed to
 * documents of the Apochorisi domain type.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class ApochorisiList : BaseList<ErgazomenosApochorisiDto>
{
    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get
        {
            return null;
        }
        set
        {
            // Keeps only documents whose DmsDomainType equals the Apochorisi domain name, so other
            // document kinds never reach EggrafaApochorisis.
            EggrafaApochorisis = value.Where(e =>
                                         e.DmsDomainType == ProsopikoDmsDomainTypes.Apochorisi.Name).ToList();
        }
    }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange
        { get; set; }

    [Parameter]
    public int ErgazomenosId { get; set; }

    [Inject]
    public ErgazomenosApochorisiHttpService ErgazomenosApochorisiHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    public List<ErgazomenosEggrafoListDto> EggrafaApochorisis { get; set; }

    public List<Pair<int,string>> TropoiApochorisis { get; set; }

    public ErgazomenosApochorisiDto SelectedForEdit { get; set; }

    public int? SelectedForDeleteId { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The id is passed as a string, so 42 becomes "42", and the list is limited to that
        // employee's records.
        InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
        TropoiApochorisis = await PairsHttpService.GetTropousApochorisis();
    }

    public override async Task LoadSubset()
    {
        Subset = await ErgazomenosApochorisiHttpService.GetFullSubset(SubsetRequest);
    }

    public void OnCreateItemClicked()
    {
        // A new record carries only the current ErgazomenosId, which ties anything created here to
        // the employee this list shows.
        SelectedForEdit = new ErgazomenosApochorisiDto
        {
            ErgazomenosId = ErgazomenosId
        };
    }

    public async Task OnDeleteItemClicked()
    {
        // With no id chosen, no delete request is sent and the grid is not reloaded.
        if (!SelectedForDeleteId.HasValue) return;

        await ErgazomenosApochorisiHttpService.Delete(SelectedForDeleteId.Value);
        SelectedForDeleteId = null;
        ReloadGridData();
    }

    public void OnItemDeleted()
    {
        SelectedForDeleteId = null;
        // Both selections are cleared so no previously chosen record stays selected after the
        // reload.
        SelectedForEdit = null;
        ReloadGridData();
    }

    public void OnEditModalClosed()
    {
        SelectedForDeleteId = null;
        SelectedForEdit = null;
        ReloadGridData();
    }
}
