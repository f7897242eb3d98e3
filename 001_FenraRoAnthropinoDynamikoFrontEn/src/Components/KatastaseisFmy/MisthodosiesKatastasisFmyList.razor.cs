/*
 * Shows a list of YpologismosMisthodosiasDto rows limited to one KatastasiFmyId and one
 * Eksairetees value. The two parameters become initial property filters, and LoadSubset fetches
 * each subset through KatastasiFmyHttpService using SubsetRequest.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy
{
    [Layout(typeof(LayoutChooser))]
    public partial class MisthodosiesKatastasisFmyList : BaseList<YpologismosMisthodosiasDto>
    {
        [Parameter] public int KatastasiFmyId { get; set; }
        [Parameter] public bool Eksairetees { get; set; }
        
        [Inject] public KatastasiFmyHttpService KatastasiFmyHttpService { get; set; }

        /// <summary>
        /// The filters are built from the parameter values once, at initialization; this method
        /// does not rebuild them if the parameters change later.
        /// </summary>
        protected override void OnInitialized()
        {
            InitialFilters.Add(new PropertyFilter("KatastasiFmyId" , KatastasiFmyId.ToString()));
            // bool.ToString yields "True" or "False", so the filter carries capitalised text.
            InitialFilters.Add(new PropertyFilter("Eksairetees", Eksairetees.ToString()));
        }

        public override async Task LoadSubset()
        {
            // Subset is replaced in full by the service result for the current SubsetRequest.
            Subset = await KatastasiFmyHttpService.GetMisthodosiesKatastasisFmy(SubsetRequest);
        }
    }
}
