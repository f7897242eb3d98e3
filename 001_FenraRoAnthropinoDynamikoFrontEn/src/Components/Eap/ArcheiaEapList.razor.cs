/*
 * A routed, authorized Blazor list page that shows EAP file rows through BaseList, with every
 * filter kept in the inherited SubsetRequest. On initialization it sets the first sort on
 * CreationTime and, when the route supplies a calculation id, an initial filter for it. It then
 * fills the lookup lists from the HTTP service and from enum descriptions. LoadSubset fetches each
 * page from the "GetListSubset" endpoint, and DeleteRow removes the row held in IdToDelete and
 * then reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/m/ArcheiaEap")]
    public partial class ArcheiaEapList : BaseList<EapArcheioListDto>
    {
        [Inject] public EapArcheiaHttpService ArcheiaEapHttpService { get; set; }
        [Inject] public PairsMisthodosiaHttpService PairsHttpService { get; set; }

        [Parameter]
        public int? YpologismosMisthodosiasId { get; set; }

        public List<Pair<int, string>> EapPeriodoiPliromisPairs { get; set; }
        public List<Pair<int, string>> EapParaliptisArcheiouPairs { get; set; }
        public List<Pair<EapTroposProploromis, string>> EapTroposProploromisPairs { get; set; }

        #region Filters
        public int? IdToDelete { get; set; }

        public DateTime? SelectedYear
        {
            // Only the year number is stored in the filter, so the getter rebuilds a date from it:
            // a stored year Y returns 1 January of Y, and it returns null when SubsetRequest or
            // the filter is missing.
            get => (SubsetRequest == null ? null : SubsetRequest.GetFilterSingle<int?>("EtosEap", true)) is { } year ?
                new DateTime(year, 1, 1) : null;
            // The setter queues OnFilterChanged through InvokeAsync without awaiting it, so the
            // reload happens asynchronously; a null date passes a null filter value.
            set => InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("EtosEap", value?.Year.ToString())));
        }

        public DateTime? SelectedMonth
        {
            // Only the month is stored, so the rebuilt date uses the current year: a stored 3
            // becomes 1 March of this year.
            get => (SubsetRequest == null ? null : SubsetRequest.GetFilterSingle<int?>("MinasEap", true)) is { } month ?
                new DateTime(DateTime.Now.Year, month, 1) : null;
            set => InvokeAsync(async () =>
                await OnFilterChanged(new PropertyFilter("MinasEap", value?.Month.ToString())));
        }

        public int? ArithmosYpovolisFilter
        {
            get => SubsetRequest?.GetFilterSingle<int?>("ArithmosYpovolis", true);
            // Unlike the year and month setters, this only updates SubsetRequest and starts no
            // reload; the setter dereferences SubsetRequest directly, so it must not be null.
            set =>
                SubsetRequest.SetFilter("ArithmosYpovolis", value?.ToString());
        }

        public string PerigrafiFilter
        {
            get => SubsetRequest?.GetFilterSingle<string>("Perigrafi", true);
            set =>
                SubsetRequest.SetFilter("Perigrafi", value?.ToString());
        }

        public int? EapTroposProploromis
        {
            get => SubsetRequest?.GetFilterSingle<int?>("EapTroposProploromis", true);
            set =>
                SubsetRequest.SetFilter("EapTroposProploromis", value?.ToString());
        }
        #endregion

        protected override async Task OnInitializedAsync()
        {
            InitialSorts = new List<PropertySort>
            {
                new PropertySort("CreationTime", true)
            };

            if (YpologismosMisthodosiasId != null)
            {
                InitialFilters = new List<PropertyFilter> { new PropertyFilter("ypologismosMisthodosiasId", YpologismosMisthodosiasId.ToString()) };
            }

            EapPeriodoiPliromisPairs = await PairsHttpService.GetEapPeriodoiPliromisAsync();
            EapParaliptisArcheiouPairs = EnumHelper.GetDescriptionsList<EapParaliptisArcheiou>();
            EapTroposProploromisPairs = EnumHelper.GetDescriptionsListEnum<EapTroposProploromis>();
        }

        public override async Task LoadSubset() =>
            Subset = await ArcheiaEapHttpService.GetSubset<EapArcheioListDto>(SubsetRequest, "GetListSubset");

        private async Task DeleteRow()
        {
            // Does nothing when no row id is pending; the id is cleared before the reload.
            if (IdToDelete != null)
            {
                await ArcheiaEapHttpService.Delete(IdToDelete.Value);
                IdToDelete = null;
                ReloadGridData();
            }
        }
    }
}
