/*
 * Backs an employee multi-select. Each read request from the Telerik MultiSelect becomes a paged,
 * filtered subset request, which is fetched from the employee HTTP service and returned as
 * Id/description items with a total count. SearchErgazomenos builds the request, throttles typed
 * searches through a shared CancellationTokenSource and then calls LoadSubset. LoadSubset
 * serializes loads through the IsLoadingErgazomenous flag and leaves its results in Ergazomenoi
 * and TotalErgazomenoi for the caller to read. Selection changes are stored in
 * SelectedErgazomenoiIds and reported to the parent through ErgazomenoiSelectedIdsChanged, and
 * Dispose releases the token source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FenraRo.Core;
using System.Linq.Expressions;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FilterOperator = FenraRo.AnthropinoDynamiko.DataModel.FilterOperator;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi
{
    [Layout(typeof(MainLayout))]
    [Authorize]

    public partial class ErgazomenosMultiSearch:IDisposable
    {
        private List<int> _selectedErgazomenoiIds = new List<int>();

        [Parameter]
        public int ItemHeight { get; set; } = 40;

        [Parameter]
        public string PopUpHeight { get; set; } = "350px";

        [Parameter]
        public List<int> SelectedErgazomenoiIds
        {
            get => _selectedErgazomenoiIds;
            set
            {
                // The check compares references, so only the same list instance is skipped; a new
                // list with equal contents still replaces the stored one.
                if (value == _selectedErgazomenoiIds)
                {
                    return;
                }
                _selectedErgazomenoiIds = value;
            }
        }

        [Parameter]
        public EventCallback<List<int>> ErgazomenoiSelectedIdsChanged { get; set; }

        [Parameter]
        public bool Disabled { get; set; } = false;

        [Inject]
        ErgazomenosHttpService _ergazomenosHttpService { get; set; }

        [Inject]
        IJSRuntime _js { get; set; }

        /// <summary>
        /// When true, LoadSubset restricts every load to employees whose KatastasiErgazomenou
        /// equals Energos.
        /// </summary>
        private bool OnlyEnergoi { get; set; } = true;

        protected SubsetRequest SubsetRequest;

        /// <summary>
        /// Shared guard that is set for the duration of LoadSubset; other calls poll it every 50 ms
        /// before starting their own load.
        /// </summary>
        private bool IsLoadingErgazomenous = false;

        public List<ErgazomenosComboboxItem> Ergazomenoi { get; set; }

        public int TotalErgazomenoi { get; set; }

        protected virtual Subset<ErgazomenosMinimalDto> Subset { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Only prepares an empty request and subset; no data is fetched until the MultiSelect
            // asks for it through SearchErgazomenos.
            await InitializeSubsetAndLoadData(false);
        }

        protected async System.Threading.Tasks.Task InitializeSubsetAndLoadData(bool loadData = false)
        {
            Console.WriteLine($"InitializeSubsetAndLoadData IsLoadingErgazomenous {IsLoadingErgazomenous}");

            SubsetRequest = new ()
            {
                StartIndex = 0,
                Length = 9999,
                Filters = new(),
                Sorts = new()
            };

            Subset = new ();

            if (loadData)
            {
                await LoadSubset();
            }
        }

        public class ErgazomenosComboboxItem
        {
            public int Id { get; set; }

            public string Perigrafi { get; set; }
        }

        async Task OnErgazomenosIdChanged(List<int> ergazomenoiIds)
        {
            // The list is stored first so the callback passes the stored value on, letting a
            // parent bound to SelectedErgazomenoiIds receive the new selection.
            SelectedErgazomenoiIds = ergazomenoiIds;

            await this.ErgazomenoiSelectedIdsChanged.InvokeAsync(SelectedErgazomenoiIds);
        }

        /// <summary>
        /// Replaced on each filtered search; cancelling the previous one aborts its pending 500 ms
        /// delay.
        /// </summary>
        CancellationTokenSource TokenSource = new CancellationTokenSource();

        protected async System.Threading.Tasks.Task LoadSubset()
        {
            Console.WriteLine($"LoadSubset IsLoadingErgazomenous {IsLoadingErgazomenous}");

            // A call arriving during a load waits for it to end, then loads its own request, so its
            // caller reads the results of its own search.
            var subsetRequest = SubsetRequest;
            while (IsLoadingErgazomenous)
            {
                await Task.Delay(50);
            }
            SubsetRequest = subsetRequest;

            IsLoadingErgazomenous = true;

            // Sorts and the active filter are appended to the request the caller built, so the
            // results are ordered by Eponimo, then Onoma.
            SubsetRequest.Sorts.Add(new PropertySort("Eponimo", false));
            SubsetRequest.Sorts.Add(new PropertySort("Onoma", false));

            if (OnlyEnergoi)
            {
                SubsetRequest.Filters.Add(new PropertyFilter("KatastasiErgazomenou", ((int)FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel.KatastasiErgazomenou.Energos).ToString()));
            }

            // A failed request has already shown its error and answers no subset; an empty one ends the load.
            Subset = await _ergazomenosHttpService.GetMinimalSubset(SubsetRequest) ?? new();

            // These two properties are the handoff to SearchErgazomenos, which copies them into
            // the read event args after this method returns.
            TotalErgazomenoi = Subset.TotalLength;
            Ergazomenoi = Subset.Data.Select(x => new ErgazomenosComboboxItem()
            {
                Id = x.Id,
                Perigrafi = x.GetErgazomenosDescription(),
            }).ToList();

            IsLoadingErgazomenous = false;
        }


        protected async Task SearchErgazomenos(MultiSelectReadEventArgs args)
        {
            // Paging comes straight from the MultiSelect: for example, Skip 40 with PageSize 20
            // asks for items 40 to 59.
            SubsetRequest = new()
            {
                StartIndex = args.Request.Skip,
                Length = args.Request.PageSize,
                Sorts = new(),
                Filters = new(),
                FilterOperator = FilterOperator.And
            };

            Console.WriteLine($"SearchErgazomenos IsLoadingErgazomenous {IsLoadingErgazomenous}");

            if (args.Request.Filters.Count > 0) // HINT if is filtering or searching
            {
                string filterValue = (args.Request.Filters[0] as FilterDescriptor).ConvertedValue.ToString().Trim();
                List<PropertyFilter> propertyFilters = new();

                // A digits-only search such as 123456789 is treated as an Afm. Any other text is
                // split on spaces, and each word produces one Eponimo and one Onoma filter, so "A
                // B" yields four filters, all sent under FilterOperator.And.
                if (filterValue.All(char.IsDigit))
                {
                    PropertyFilter propertyFilterAfm = new PropertyFilter("Afm", filterValue);
                    propertyFilters.Add(propertyFilterAfm);
                }
                else
                {
                    foreach (var value in filterValue.Split(" "))
                    {
                        PropertyFilter propertyFilterEponimo = new PropertyFilter("Eponimo", value);
                        PropertyFilter propertyFilterOnoma = new PropertyFilter("Onoma", value);
                        propertyFilters.Add(propertyFilterEponimo);
                        propertyFilters.Add(propertyFilterOnoma);
                    }
                }


                // Cancelling the previous source makes its Task.Delay throw, so an older search
                // still waiting when newer input arrives ends there and never loads; only the last
                // input within a 500 ms window reaches LoadSubset.
                TokenSource.Cancel();
                TokenSource.Dispose();
                TokenSource = new CancellationTokenSource();
                var source = TokenSource.Token;

                await Task.Delay(500, source); // HINT Throttle

                // Filters are attached only after the delay completes; a read without filters
                // skips the delay and loads the unfiltered page at once.
                SubsetRequest.Filters = propertyFilters;
            };

            await LoadSubset();

            args.Data = Ergazomenoi;
            args.Total = TotalErgazomenoi;
        }

        private async Task<List<ErgazomenosComboboxItem>> SearchErgazomenosById(List<int> ids)
        {
            Console.WriteLine("SearchErgazomenosById");

            // Null or empty input returns an empty list without calling the service.
            if (ids == null || (ids != null && ids.Count == 0))
            {
                return new List<ErgazomenosComboboxItem>();
            }

            // Fetches full employee DTOs for the given ids and maps them to the same
            // Id/description items that the search produces.
            List<ErgazomenosDto> ergazomenoi = await _ergazomenosHttpService.GetErgazomenoiByIds(ids.ToArray());

            return ergazomenoi.Select(e => new ErgazomenosComboboxItem()
            {
                Id = e.Id,
                Perigrafi = e.GetErgazomenosDescription(),

            }).ToList();
        }

        public void Dispose()
        {
            // Releases the token source most recently created by SearchErgazomenos, or the one
            // created with the component if no filtered search has run.
            TokenSource.Dispose();
        }
    }
}
