/*
 * A Blazor component laid out in MainLayout takes a list of positions from its parent and sets a
 * default date filter when it starts. Its manual and automatic save handlers ignore the object
 * they receive. Both only pass the completion on to the parent's SaveCompleted callback.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis
{
    [Layout(typeof(MainLayout))]
    public partial class DilosiAnapliroseonErgazomenouMeFiltra : ComponentBase
    {
        [Parameter] public List<ThesiErgazomenouDto> Theseis { get; set; }
        [Parameter] public EventCallback SaveCompleted { get; set; }
        public int AftomatiDilosiAnaplirosisThesiTabIndex { get; set; } = 0;
        public int XeirokinitiDilosiAnaplirosisThesiTabIndex { get; set; } = 0;
        public List<PropertyFilter> InitialFilters { get; set; }


        protected override void OnInitialized()
        {
            // Both bounds get today's local date as yyyy-MM-dd text, so the first range covers one
            // day. This list is built once, on first initialization.
            InitialFilters = new()
            {
                new PropertyFilter("Apo", DateTime.Now.ToString("yyyy-MM-dd")),
                new PropertyFilter("Eos", DateTime.Now.ToString("yyyy-MM-dd"))
            };
        }
        
        private async Task OnXeirokinitiSaveCompleted(AnaplirosiDto anaplirosiDto)
        {
            // When the parent bound no handler, nothing is invoked and the save finishes quietly.
            if(SaveCompleted.HasDelegate)
            {
                await SaveCompleted.InvokeAsync();
            }
        }

        private async Task OnAftomatiSaveCompleted(SeiraAnaplirosisDto seiraAnaplirosisDto)
        {
            if(SaveCompleted.HasDelegate)
            {
                await SaveCompleted.InvokeAsync();
            }
        }
    }
}
