/*
 * Lists SymvasiStoicheioMisthodosiasListDto rows for one ErgazomenosId and one
 * EidosSymvasisStoicheioMisthodosiasId. Filters and a sort are set once at initialization, and
 * LoadSubset passes the base list's SubsetRequest to DaykHttpService and stores the reply in
 * Subset.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public partial class StoicheiaSthnSymvasiList : BaseList<SymvasiStoicheioMisthodosiasListDto>
    {

        [Parameter]

        public int ErgazomenosId { get; set; }         
 
        [Parameter]
        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }        
        
        [Inject]
        private DaykHttpService DaykHttpService { get; set; }

        protected override void OnInitialized()
        {
            // The filters read the parameter values only when OnInitialized runs, so later
            // parameter changes leave them unchanged. Values are passed as strings.
            InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
            InitialFilters.Add(new PropertyFilter("EidosSymvasisStoicheioMisthodosiasId", EidosSymvasisStoicheioMisthodosiasId.ToString()));
            InitialSorts.Add(new PropertySort("ImerominiaApo", true));
        }

        public override async Task LoadSubset()
        {
            // Each load replaces Subset with the service's result for the current SubsetRequest.
            Subset = await DaykHttpService.GetSubsetStoicheiaSymvaseisByESSId(SubsetRequest);
        }
    }

}
