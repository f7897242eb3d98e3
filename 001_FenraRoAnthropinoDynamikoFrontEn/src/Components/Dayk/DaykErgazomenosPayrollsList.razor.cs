/*
 * Lists the payroll rows that belong to one DaykErgazomenosId, fetching them through
 * DaykHttpService. OnInitialized adds the owning-record filter once, and LoadSubset fills Subset
 * from the current SubsetRequest. Deleting a row, automatic creation and saving an edit each
 * finish by calling RefreshThroughState.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public partial class DaykErgazomenosPayrollsList
    {
        [Parameter]
        public int ErgazomenosId { get; set; }

        [Parameter]
        public int DaykErgazomenosId { get; set; }

        [Inject]
        private DaykHttpService DaykHttpService { get; set; }

        private int? EditId { get; set; }

        private int? IdToDelete { get; set; }

        protected override void OnInitialized()
        {
            // The id is sent as text, so 42 becomes "42"; it is added only here, so later changes
            // to the parameter do not change the filter.
            InitialFilters.Add(new DataModel.PropertyFilter("DaykErgazomenosId", DaykErgazomenosId.ToString()));
        }

        async Task DeleteRow()
        {
            if (IdToDelete != null)
                await DaykHttpService.DeleteDaykErgazomenosPayrollAsync(IdToDelete.Value);

            // Cleared even when nothing was pending, so the next delete starts from null.
            IdToDelete = null;
            await RefreshThroughState();
        }

        async Task OnAutomatiDimiourgiaPayrollsDaykClicked()
        {
            var success = await DaykHttpService.AutomatiDimiourgiaPayrollsDaykAsync(DaykErgazomenosId);
            // On a false result nothing is refreshed.
            if (success)
            {
                await RefreshThroughState();
            }
        }

        async Task OnVathmosDaykSave()
        {
            await RefreshThroughState();
            // Edit mode ends only after the refresh completes.
            EditId = null;
        }

        public override async Task LoadSubset()
        {
            Subset = await DaykHttpService.GetSubsetDaykErgazomenosPayrollsAsync(SubsetRequest);
        }
    }
}
