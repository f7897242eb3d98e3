/*
 * Blazor list page, open only to authorized users, that shows personnel computation records
 * through the BaseList grid. On initialization it sets an initial sort on the computation date and
 * fills status options from the KatastasiYpologismou enum descriptions. LoadSubset fetches each
 * page through the HTTP service using the base's SubsetRequest. Deletion takes two steps:
 * IdToDelete is set first, then DeleteYpologismoProsopikou removes that record and reloads the
 * grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos {

    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public partial class YpologismosProsopikouList : BaseList<YpologismosProsopikouListDto> {

        [Inject] private YpologismosHttpService _ypologismosHttpService { get; set; }

        /// <summary>
        /// Record waiting to be deleted; while null, the delete method does nothing.
        /// </summary>
        public int? IdToDelete { get; set; }

        public List<Pair<int, string>> Katastaseis { get; set; }

        public DateTime? ApoImerominiaYpologismou { get; set; }

        public DateTime? EosImerominiaYpologismou { get; set; }

        protected override void OnInitialized() {
            InitialSorts = new List<PropertySort>() { new("ImerominiaYpologismou", true) };

            Katastaseis = EnumHelper.GetDescriptionsList<KatastasiYpologismou>();
        }

        public override async Task LoadSubset() {
            Subset = await _ypologismosHttpService.GetSubsetYpologismosProsopikou(SubsetRequest);
        }

        private async Task DeleteYpologismoProsopikou() {
            if (IdToDelete.HasValue) {
                await _ypologismosHttpService.DeleteYpologismosProsopikou(IdToDelete.Value);
                // Cleared before the reload so a second call does not send the same id again.
                IdToDelete = null;

                ReloadGridData();
            }
        }

        /// <summary>
        /// Builds a range filter of the form "[from,to]" with yyyy-MM-dd dates, leaving a side
        /// empty when its date is null. For example, only an end date gives "[,yyyy-MM-dd]", and no
        /// dates give "[,]".
        /// </summary>
        public async Task SetImerominiaFilter(DateTime? apoImerominiaYpologismou, DateTime? eosImerominiaYpologismou) {
            string filter = "[";
            if (apoImerominiaYpologismou.HasValue) {
                filter += apoImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
            }
            filter += ",";
            if (eosImerominiaYpologismou.HasValue) {
                filter += eosImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
            }
            filter += "]";

            await OnFilterChanged(new PropertyFilter("ImerominiaYpologismou", filter));
        }

    }

}
