/*
 * Shows the settings rows of one DaykErgazomenosId in a paged list and lets the user edit, delete,
 * auto-create, auto-remove or copy them from another employee. Every server call goes through
 * DaykHttpService, and the list is reloaded afterwards through RefreshThroughState. LoadSubset
 * fetches rows for the SubsetRequest, which OnInitializedAsync narrows to this DaykErgazomenosId.
 * The copy flow runs in order: a selected employee is stored in ErgIdToCopy, then the copy action
 * uses it and closes the modal.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public partial class DaykErgazomenosStoicheioRythmiseisList : BaseList<DaykErgazomenosStoicheioRythmisiDto>
{
    [Parameter]
    public int ErgazomenosId { get; set; }

    [Parameter]
    public int DaykErgazomenosId { get; set; }

    [Inject]
    private DaykHttpService DaykHttpService { get; set; } = null!;

    [Inject]
    private IToaster Toaster { get; set; } = null!;

    /// <summary>
    /// Enum value and description pairs, built in OnInitializedAsync; they are null until then.
    /// </summary>
    private List<Pair<DaykStoicheioAntistixisi, string>> DaykStoicheioAntistixisiPairs { get; set; } = null!;
    private List<Pair<TyposOmadasStoicheiouMisthodosias, string>> TyposOmadasStoicheiouMisthodosiasPairs { get; set; } = null!;

    private bool IsCopyModalOpen { get; set; }
    private int? ErgIdToCopy { get; set; }

    private int? IdToDelete { get; set; }

    protected override async Task OnInitializedAsync()
    {
        DaykStoicheioAntistixisiPairs = EnumHelper.GetDescriptionsListEnum<DaykStoicheioAntistixisi>();
        TyposOmadasStoicheiouMisthodosiasPairs = EnumHelper.GetDescriptionsListEnum<TyposOmadasStoicheiouMisthodosias>();
        // The filter is added only here, with the parameter's value at first initialization, and
        // goes with every later LoadSubset request.
        SubsetRequest.Filters.Add(new PropertyFilter(nameof(DaykErgazomenosId), DaykErgazomenosId.ToString()));
        await RefreshThroughState(null!);
    }

    public override async Task LoadSubset()
    {
        // Replaces Subset wholesale with the server's result for the current SubsetRequest.
        Subset = await DaykHttpService.GetSubsetDaykErgazomenosStoicheiaRythmiseisAsync(SubsetRequest);
    }

    private async Task DeleteRow()
    {
        // With no pending id nothing is sent, but the id is still cleared and the list reloaded.
        if (IdToDelete != null)
            await DaykHttpService.DeleteDaykErgazomenosPayrollAsync(IdToDelete.Value);

        IdToDelete = null;
        await RefreshThroughState(null!);
    }

    private async Task OnAutomatiDimiourgiaStoicheiaRythmiseisDaykClicked()
    {
        var isSuccess = await DaykHttpService.AutomatiDimiourgiaStoicheiaRythmiseisDaykAsync(DaykErgazomenosId);
        // The list is reloaded only when the server reports success.
        if(isSuccess)
            await RefreshThroughState(null!);
    }

    private async Task OnAntigrafiStoicheiaRythmiseisDaykClicked()
    {
        // Without a chosen source employee an error is shown and the modal stays open.
        if (ErgIdToCopy == null)
        {
            Toaster.Error("Το πεδίο Εργαζόμενος είναι υποχρεωτικό για την αντιγραφή των ρυθμίσεων");
            return;
        } 

        var isSuccess = await DaykHttpService.AntigrafiStoicheiaRythmiseisDaykAsync(DaykErgazomenosId, ErgIdToCopy.Value);
        if (isSuccess)
        {
            // Selection and modal are reset only on success, so a failed copy can be retried as
            // is.
            await RefreshThroughState(null!);
            ErgIdToCopy = null;
            IsCopyModalOpen = false;
        }
    }

    private void OnErgazomenosSelectedChanged(int? ergazomenosId)
    {
        // Clearing the selection shows an error and keeps the earlier choice in ErgIdToCopy.
        if (ergazomenosId == null)
        {
            Toaster.Error("Το πεδίο Εργαζόμενος είναι υποχρεωτικό για την αντιγραφή των ρυθμίσεων");
            return;
        }

        ErgIdToCopy = ergazomenosId.Value;
    }

    private async Task OnAutomatiEksairesiStoicheiaRythmiseisDaykClicked()
    {
        var isSuccess = await DaykHttpService.AutomatiEksairesiStoicheiaRythmiseisDaykAsync(DaykErgazomenosId);
        if (isSuccess)
            await RefreshThroughState(null!);
    }

    private async Task UpdateHandler(GridCommandEventArgs args)
    {
        // The edited row arrives as the grid item; the list reloads whatever the update returns.
        var daykErgazomenosStoicheioRythmisi = (DaykErgazomenosStoicheioRythmisiDto)args.Item;
        
        await DaykHttpService.UpdateStoicheiaRythmiseisDaykAsync(daykErgazomenosStoicheioRythmisi);

        await RefreshThroughState(null!);
    }
}
