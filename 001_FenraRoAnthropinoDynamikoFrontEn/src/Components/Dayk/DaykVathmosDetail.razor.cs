/*
 * Loads or creates a grade record for a Dayk employee and saves it through the Dayk HTTP service.
 * It fills the education categories from an enum and loads every grade table before touching the
 * model. Grades depend on the selected table, so for an existing record they are fetched only
 * after the record has loaded and its PinakasVathmonId is known. Saving picks create or update
 * from the model's Id and notifies the parent only when the call reports success.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public partial class DaykVathmosDetail : ComponentBase
{
    /*****************
     * Input Parameters
     *****************/
    [Parameter]
    public int ErgazomenosId { get; set; }

    /// <summary>
    /// Copied into a new record together with ErgazomenosId when DaykErgazomenosVathmosId is 0.
    /// </summary>
    [Parameter]
    public int DaykErgazomenosId { get; set; }

    /// <summary>
    /// A value of 0 means a new record is being entered.
    /// </summary>
    [Parameter]
    public int DaykErgazomenosVathmosId { get; set; }
    [Parameter]
    public EventCallback OnVathmosDaykSaved { get; set; }

    /*****************
     * Services
     *****************/
    [Inject]
    private DaykHttpService DaykHttpService { get; set; }

    [Inject]
    public PinakesVathmonHttpService PinakesVathmonHttpService { get; set; }

    /*****************
     * Model
     *****************/
    private DaykErgazomenosVathmosDto Model { get; set; }

    /*****************
     * Combo data
     *****************/
    private List<Pair<int, string>> KatigoriesEkpaidefsis { get; set; }
    private List<PinakasVathmonDto> PinakesVathmonFiltered { get; set; }
    private List<VathmosDto> Vathmoi { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Set Combo data
        KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsList<KatigoriaEkpaidefsis>().Where(ke => ke.Key != 5).ToList();
        await GetPinakesVathmon();

        // For a new record Vathmoi is not set here, and the record stays unsaved with Id 0.
        if (DaykErgazomenosVathmosId == 0)
            Model = new DaykErgazomenosVathmosDto() { ErgazomenosId = ErgazomenosId, DaykErgazomenosId = DaykErgazomenosId };
        else
        {
            // Get Model by Id
            Model = await DaykHttpService.GetDaykErgazomenosVathmosByIdAsync(DaykErgazomenosVathmosId);
            // This runs after the model loads because it reads the record's PinakasVathmonId.
            await GetVathmousByPinakasVathmon();             
        }
            
    }

    /*****************
     * Event Handlers
     *****************/
    private async Task OnSaveClicked()
    {
        bool success = false;
        // An Id of 0 sends the record to create, any other Id to update.
        if (Model.Id == 0)
            success = await DaykHttpService.CreateVathmoDaykAsync(Model);
        else
            success = await DaykHttpService.UpdateVathmoDaykAsync(Model);

        // When saving fails, the callback is skipped.
        if (success == true)
            await OnVathmosDaykSaved.InvokeAsync();
    }   


    /*****************
     * Data Methods
     *****************/
    private async Task GetPinakesVathmon()
    {
        // With no filters and a length of 9999, all tables up to that count are fetched in one
        // request.
        var request = new SubsetRequest() { Length = 9999, Filters = new List<PropertyFilter>() };
        var subsetResult = await PinakesVathmonHttpService.GetListSubset(request);
        PinakesVathmonFiltered = subsetResult.Data.ToList();
    }

    private async Task GetVathmousByPinakasVathmon()
    {
        // If the service returns null, the ?? operator keeps the previous grade list instead of
        // replacing it.
        if (Model != null && Model.PinakasVathmonId.HasValue)
            Vathmoi = await PinakesVathmonHttpService.GetVathmousByPinakasIdAsync(Model.PinakasVathmonId.Value) ?? Vathmoi;
        else
        {
            // When there is no table, the grade list is emptied and the model's table is reset to
            // null, so no stale table id remains.
            Vathmoi = new List<VathmosDto>();
            if (Model != null)
                Model.PinakasVathmonId = null;
        }
    }
}
