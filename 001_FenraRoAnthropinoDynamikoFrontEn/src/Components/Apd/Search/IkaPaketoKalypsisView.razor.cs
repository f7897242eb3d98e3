/*
 * Shows the code and description of the single IkaPaketoKalypsisListDto row picked by
 * PaketoSelectedId. On initialization it builds a request filtered on Id, loads it through
 * IkaHttpService and stores "Kodikos-Perigrafi" of the first returned row in PaketoPerigrafi.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search
{
    [Layout(typeof(LayoutChooser))]
    public partial class IkaPaketoKalypsisView : ComponentBase, IDisposable
    {
        private int? _paketoSelectedId;

        /// <summary>
        /// Equal values are ignored. Data is loaded only from OnInitializedAsync, so a later change
        /// to this parameter does not refetch.
        /// </summary>
        [Parameter]
        public int? PaketoSelectedId
        {
            get { return _paketoSelectedId; }
            set
            {
                if (_paketoSelectedId == value) return;
                _paketoSelectedId = value;
            }
        }

        [Parameter]
        public string Class { get; set; } = "col-12";

        protected List<int> PageSizes = new List<int> { 10, 25, 50, 100 };

        private CancellationTokenSource TokenSource = new CancellationTokenSource();

        [Inject]
        public IkaHttpService IkaHttpService { get; set; }

        public string PaketoPerigrafi { get; set; }
        public List<Pair<int?, string>> Paketa { get; set; }

        public int TotalPaketa { get; set; }
        protected SubsetRequest SubsetRequest;

        protected virtual Subset<IkaPaketoKalypsisListDto> Subset { get; set; }
        private bool IsLoading = false;

        protected override async Task OnInitializedAsync()
        {
            await InitializeSubsetAndLoadData();
        }

        protected async Task InitializeSubsetAndLoadData()
        {
            // Filters on Id with the selected id as a string; with no selection the filter value
            // is null.
            SubsetRequest = new SubsetRequest()
            {
                StartIndex = 0,
                Length = 9999,
                Filters = new List<PropertyFilter>()
                {
                    new PropertyFilter("Id", PaketoSelectedId?.ToString())
                },
                Sorts = new List<PropertySort>()
            };

            Subset = new Subset<IkaPaketoKalypsisListDto>();

            await LoadSubset();
        }

        protected async Task LoadSubset()
        {
            // A call made while a load is running is dropped rather than queued.
            if (IsLoading) return;

            IsLoading = true;
            Subset = await IkaHttpService.GetIkaPaketaKalypsisSubset(SubsetRequest);
            TotalPaketa = Subset.TotalLength;
            var x = Subset.Data.FirstOrDefault();

            // When no row comes back, PaketoPerigrafi keeps its previous value, null on first
            // load.
            if (x != null)
            {
                // Unlike the search component's labels, the description here is not trimmed.
                PaketoPerigrafi = x.Kodikos + "-" + x.Perigrafi;
            }

            IsLoading = false;
            // Requests a re-render so the loaded text appears after the async fetch.
            StateHasChanged();
        }

        public void Dispose()
        {
            try { TokenSource.Dispose(); }
            catch { }
        }
    }
}
