/*
 * Shows one employee's Dayk records in a list built on BaseList, with rows limited to this
 * employee through an initial filter and loaded from DaykHttpService. Deleting a record and saving
 * one both end with RefreshThroughState.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public partial class DaykErgazomenosList : BaseList<DaykErgazomenosDto>
{
    [Parameter]
    public int ErgazomenosId { get; set; }
    [Parameter]
    public string ErgazomenosAfm { get; set; }
    [Parameter]
    public string ErgazomenosName { get; set; }
    [Inject]
    private DaykHttpService DaykHttpService { get; set; }

    private int? EditId { get; set; }
    private int? IdToDelete { get; set; }
    /// <summary>
    /// Parameters are already set when OnInitialized runs, so the filter uses the bound
    /// ErgazomenosId. If the parameter was never supplied, the filter value becomes "0".
    /// </summary>
    protected override void OnInitialized()
    {
         InitialSorts.Add(new ("DaykDiaskelisis", false));
         InitialFilters.Add(new("ErgazomenosId", ErgazomenosId.ToString()));
    }

    private async Task DeleteRow()
    {
        // When no row is marked, nothing is deleted, but the marker is still cleared and the list
        // still reloads.
        if (IdToDelete != null)
            await DaykHttpService.DeleteDaykErgazomenosAsync(IdToDelete.Value);

        IdToDelete = null;
        await RefreshThroughState();
    }

    /// <summary>
    /// Closes the editor and, like DeleteRow, reloads the list.
    /// </summary>
    private async void OnErgazomenosDaykSave()
    {
        // Clearing EditId and calling StateHasChanged lets the editor close on screen before the
        // reload is awaited.
        EditId = null;
        StateHasChanged();
        await RefreshThroughState();
    }

    public override async Task LoadSubset()
    {
        Subset = await DaykHttpService.GetSubsetDaykErgazomenoiAsync(SubsetRequest);
    }
}
