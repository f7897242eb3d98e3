/*
 * Loads or creates a payroll record for a Dayk employee, lets the user edit it and saves it back
 * through the Dayk HTTP service. On initialisation it first fills the lookup lists: two from enum
 * descriptions and two from the pairs service. It then either builds an empty record bound to the
 * employee or fetches the existing one. Saving picks create or update from the model's Id and
 * tells the parent through the callback only when the call reports success.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public partial class DaykPayrollDetail : ComponentBase
{
    /*****************
     * Input Parameters
     *****************/
    [Parameter]
    public int DaykErgazomenosId { get; set; }

    /// <summary>
    /// A value of 0 means a new record is being entered rather than an existing one edited.
    /// </summary>
    [Parameter]
    public int DaykErgazomenosPayrollId { get; set; }

    [Parameter]
    public EventCallback OnPayrollDaykSaved { get; set; }

    /*****************
     * Services
     *****************/
    [Inject]
    private DaykHttpService DaykHttpService { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; }

    /*****************
     * Combo Data
     *****************/
    private List<Pair<DaykKatastasiPayrollTypos, string>> DaykKatastasiPayrollTypoi { get; set; }
    private List<Pair<DaykKatastasiPayrollEidosStoicheiou, string>> DaykKatastasiPayrollEidoiStoicheiou { get; set; }
    private List<Pair<int, string>> EapKodikoiApodoxon { get; set; }
    private List<Pair<string, string>> EapForeisKratiseon { get; set; }

    /*****************
     * Model
     *****************/
    private DaykErgazomenosPayrollDto Model { get; set; }

    /// <summary>
    /// The lookup lists are awaited one after the other and are filled before the model is set.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Get Combo data
        DaykKatastasiPayrollTypoi = EnumHelper.GetDescriptionsListEnum<DaykKatastasiPayrollTypos>();
        DaykKatastasiPayrollEidoiStoicheiou = EnumHelper.GetDescriptionsListEnum<DaykKatastasiPayrollEidosStoicheiou>();
        EapForeisKratiseon = await PairsHttpService.GetEapForeisKratiseonAsync();
        EapKodikoiApodoxon = await PairsHttpService.GetEapKodikousApodoxonAsync();

        // For a new record only the owning DaykErgazomenosId is filled in, and Id stays 0, which
        // later routes saving to create.
        if (DaykErgazomenosPayrollId == 0)
            Model = new DaykErgazomenosPayrollDto() { DaykErgazomenosId = DaykErgazomenosId };
        else
        {
            // Get Model by Id
            Model = await DaykHttpService.GetDaykErgazomenosPayrollByIdAsync(DaykErgazomenosPayrollId);
        }
    }

    /*****************
     * Event Handlers
     *****************/
    private async Task OnSaveClicked()
    {
        bool success = false;
        // An Id of 0 means the record has never been stored, so it is created. Any other Id
        // updates the existing record.
        if (Model.Id == 0)
            success = await DaykHttpService.CreatePayrollDaykAsync(Model);
        else
            success = await DaykHttpService.UpdatePayrollDaykAsync(Model);

        // When saving fails, the callback is skipped and nothing else happens here.
        if (success == true)
            await OnPayrollDaykSaved.InvokeAsync();
    }

    private void OnEidosStoicheiouChanged()
    {
        // Both values are cleared whenever the element kind changes, so a code or body chosen for
        // the previous kind is not saved with the new one.
        Model.KodikosEAPTyposApodoxon = null;
        Model.ForeasEAP = null;
        StateHasChanged();
    }
}
