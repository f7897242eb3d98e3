/*
 * Lets the user pick charges for one debtor and pass them to the parent component as new receipt
 * entries. On start, and on each search, it sends a search request built from the debtor id and
 * the filter fields to the HTTP service. It lists only the charges that are not already in the
 * receipt's entries. The selection is kept across reloads by matching charge ids, and its total
 * amount is kept in the filter model. The button handler hands a copy of the selection to the
 * parent through the callback.
 */
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis
{
    public partial class ApodeixhAddXreoseisOikothen
    {
        [Inject]
        private IToaster ToasterSrv { get; set; }
        [Inject]
        private ApodeixeisEsodonHttpService apiSrv { get; set; }

        [Parameter]
        public long OfeilethsId { get; set; }
        [Parameter]
        public ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

        [Parameter]
        public ICollection<ApodeixhEsodonEggrafiDto> EggrafesApodeixhs { get; set; }

        [Parameter]
        public EventCallback<bool> CloseModal { get; set; }
        [Parameter]
        public EventCallback<IList<XreoseisGiaEispraxhOikothenDto>> OnProsthikiEggrafonOikothen { get; set; }

        /// <summary>
        /// Filled from the first successful load that leaves it non-empty, and not replaced by
        /// later searches.
        /// </summary>
        private ICollection<XreoseisGiaEispraxhOikothenDto> DataOikothen { get; set; } =
            new ObservableCollection<XreoseisGiaEispraxhOikothenDto>();

        private ObservableCollection<XreoseisGiaEispraxhOikothenDto> Chreoseis { get; set; } =
            new ObservableCollection<XreoseisGiaEispraxhOikothenDto>();

        private ICollection<XreoseisGiaEispraxhOikothenDto> SelectedChreoseis { get; set; } =
            new List<XreoseisGiaEispraxhOikothenDto>();

        private bool IsLoading { get; set; }
        /// <summary>
        /// Shared request state: InitSearchPagingDto resets it, OnFiltersChanged adds filter
        /// columns to it, and LoadChreoseisAsync sends it as it stands.
        /// </summary>
        private SearchPagingDto searchPagingDto { get; set; } = new SearchPagingDto();
        private OikothenFilterModel Filters { get; set; } = new OikothenFilterModel();
        private int CurrentPage { get; set; } = 1;

        protected override async Task OnInitializedAsync()
        {
            InitSearchPagingDto();
            await LoadChreoseisAsync();
        }

        private void OnSelectedItemsChanged(IEnumerable<XreoseisGiaEispraxhOikothenDto> neesXreoseis)
        {
            // Replaced with a new list rather than cleared, then filled from the grid's current
            // selection.
            SelectedChreoseis = new List<XreoseisGiaEispraxhOikothenDto>();

            foreach (var item in neesXreoseis)
            {
                SelectedChreoseis.Add(item);
            }

            // The total of the selected amounts; an empty selection gives 0.
            Filters.PosoEispraxhs = SelectedChreoseis.Select(x => x.PosoOikothen).Sum();
            StateHasChanged();
        }

        private async Task OnProsthikiChreoseonOikothen()
        {
            // ToList passes a copy, so later reloads that reassign SelectedChreoseis do not change
            // what the parent received.
            await OnProsthikiEggrafonOikothen.InvokeAsync(SelectedChreoseis.ToList());
        }

        private async Task LoadChreoseisAsync()
        {
            // Rendering before the await lets the loading state show while the request is in
            // flight.
            IsLoading = true;
            StateHasChanged();

            var response = await apiSrv.GetEggrafesGiaEispraxhOikothen(searchPagingDto);

            if (response.StatusCode == MethodStatusCode.Success)
            {
                Chreoseis.Clear();

                // Drops charges whose OikothenID already appears as a XreosiID among the receipt's
                // entries, so none can be added twice.
                foreach (var item in response.Entry
                             .Where(x => EggrafesApodeixhs.Select(c => c.XreosiID)
                                 .Contains(x.OikothenID) == false))
                {
                    Chreoseis.Add(item);
                }

                // Keeps only the selected charges that came back in this load, taking the new
                // instances. Example: selected ids {5, 7} and a reload that returns 5 and 9 leave
                // only 5 selected, and the total becomes its amount.
                SelectedChreoseis = Chreoseis.Where(x => SelectedChreoseis.Select(c => c.OikothenID)
                    .Contains(x.OikothenID)).ToList();
                Filters.PosoEispraxhs = SelectedChreoseis.Select(x => x.PosoOikothen).Sum();

                if (DataOikothen?.Any() != true)
                {
                    DataOikothen = Chreoseis.ToList();
                }
            }

            // Reached on failure too; Chreoseis and the selection then keep their previous
            // contents.
            IsLoading = false;
            StateHasChanged();
        }

        private void OnFiltersChanged()
        {
            // Resetting first stops the filter columns from piling up over repeated changes. Empty
            // filters are still added, with a null value.
            InitSearchPagingDto();

            // Only builds the request; nothing is fetched until OnSearch runs.
            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "YpalilosID",
                Value = Filters.YpalilosID?.ToString()
            });

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "SeiraID",
                Value = Filters.SeiraID?.ToString()
            });

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "HmerominiaEkdosisApo",
                Value = Filters.HmerominiaEkdosisApo != null
                    ? Convert.ToDateTime(Filters.HmerominiaEkdosisApo).Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : null
            });

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "HmerominiaEkdosisEos",
                Value = Filters.HmerominiaEkdosisEos != null
                    ? Convert.ToDateTime(Filters.HmerominiaEkdosisEos).Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : null
            });

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "AAOikothenApo",
                Value = Filters.AAOikothenApo?.ToString()
            });

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "AAOikothenEos",
                Value = Filters.AAOikothenEos?.ToString()
            });
        }

        private async Task OnSearch()
        {
            await LoadChreoseisAsync();
        }

        private async Task OnClearFilters()
        {
            Filters = new OikothenFilterModel();
            InitSearchPagingDto();
            await LoadChreoseisAsync();
        }

        private void InitSearchPagingDto()
        {
            // A new list, so the debtor column is always the first one and the only one left after
            // a reset.
            searchPagingDto.SearchColumns = new List<SearchColumnT>();

            searchPagingDto.SearchColumns.Add(new SearchColumnT
            {
                ColumnName = "OfeilethsID",
                Value = OfeilethsId.ToString()
            });
        }

        /// <summary>
        /// PosoEispraxhs is never sent as a search column. It only holds the total of the selected
        /// charges.
        /// </summary>
        private class OikothenFilterModel
        {

            public decimal? PosoEispraxhs { get; set; }

            public DateTime? HmerominiaEkdosisApo { get; set; }

            public DateTime? HmerominiaEkdosisEos { get; set; }

            public int? AAOikothenApo { get; set; }

            public int? AAOikothenEos { get; set; }

            public int? SeiraID { get; set; }

            public int? YpalilosID { get; set; }
        }
    }
}
