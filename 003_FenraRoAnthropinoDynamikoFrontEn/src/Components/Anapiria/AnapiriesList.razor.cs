/*
 * Authorized Blazor page at /anapiries that shows a paged list of ErgazomenosAnapiriaListDto rows
 * through BaseList. LoadSubset fetches each page with the current SubsetRequest, and
 * OnInitializedAsync fills the Katastaseis and EidiSymvasis lookup lists.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapiria
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/anapiries")]
    public partial class AnapiriesList : BaseList<ErgazomenosAnapiriaListDto>
    {
        [Inject]
        public AnapiriaErgazomenouHttpService? AnapiriaErgazomenouHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService? PairsHttpService { get; set; }

        [Inject]
        private IJSRuntime? _jSRuntime { get; set; }

        public bool IsSettingUpOrganogrammaFilters { get; set; }
        /// <summary>
        /// Starts as an empty instance rather than null, so bindings can read it before any filters
        /// are chosen.
        /// </summary>
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
        public List<Pair<int, string>>? Katastaseis { get; set; }
        public List<EidosSymvasisBaseDto>? EidiSymvasis { get; set; }

        public ActionMenuItem? SelectedActionItem { get; set; }

        /// <summary>
        /// Expression-bodied, so every read builds a new one-item list; its single report opens in
        /// a new tab.
        /// </summary>
        private List<ReportMenuItem> AnapiriresListReports => new()
        {
            new ReportMenuItem {Section="Εξαγωγή Πίνακα Αναπηριών", Page="/ProsopikoViewReports/AnapiriesList", PostInNewTab=true},
        };

        public Dictionary<string, object> FormValues { get; set; } = new();

        public override async Task LoadSubset()
        {

            // Sends SubsetRequest to the "GetListSubset" action and replaces Subset with the
            // result; the null-forgiving operator means a missing injection throws here.
            Subset = await AnapiriaErgazomenouHttpService!.GetSubset<ErgazomenosAnapiriaListDto>(SubsetRequest, "GetListSubset");

        }

        protected override async Task OnInitializedAsync()
        {
            // The two lookups are awaited one after the other, so EidiSymvasis is requested only
            // after Katastaseis returns.
            Katastaseis = await PairsHttpService!.GetEnumPairs("KatastasiErgazomenou");
            EidiSymvasis = await PairsHttpService!.GetEidiSymvasisBaseCached();
        }

    }
}
