/*
 * Drives a searchable combo box over IkaPaketoKalypsisListDto rows. Each read from the box becomes
 * a paged request that matches any typed word against Kodikos or Perigrafi. The read is debounced,
 * fetched through IkaHttpService and returned as Id/label pairs. SearchPaketo replaces the shared
 * SubsetRequest, LoadSubset sends it and fills Subset, Paketa and TotalPaketa, and
 * OnPaketoIdChanged later reads Subset.Data to report the chosen row's code to the parent.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using FilterOperator = FenraRo.AnthropinoDynamiko.DataModel.FilterOperator;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search
{
    [Layout(typeof(LayoutChooser))]
    public partial class IkaPaketoKalypsisSearch : ComponentBase, IDisposable
    {
        private int? _paketoSelectedId;

        /// <summary>
        /// Assigning the value already held returns early, so re-setting the same id from the
        /// parent changes nothing.
        /// </summary>
        [Parameter]
        public int? PaketoSelectedId
        {
            get { return _paketoSelectedId; }
            set { 
                if (_paketoSelectedId == value) return;
                _paketoSelectedId = value; }
        }

        /// <summary>
        /// The parent receives a dictionary with the keys "PaketoKalypsisId" and "Kodikos" instead
        /// of the bare id.
        /// </summary>
        [Parameter]
        public EventCallback<Dictionary<string, string>> PaketoSelectedIdChanged { get; set; }

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public int ItemHeight { get; set; } = 50;

        [Parameter]
        public string Class { get; set; } = "col-12";

        [Parameter]
        public bool ShowLabel { get; set; } = true;

        protected List<int> PageSizes = new List<int> { 10, 25, 50, 100 };

        /// <summary>
        /// Replaced on every read that has filter text; cancelling the old source aborts the 500 ms
        /// wait of the read it belonged to.
        /// </summary>
        private CancellationTokenSource TokenSource = new CancellationTokenSource();

        public List<Pair<int, string>> Paketa { get; set; }

        [Inject]
        public IkaHttpService IkaHttpService { get; set; }

        [Inject]
        private IJSRuntime _js { get; set; }

        public int TotalPaketa { get; set; }
        protected SubsetRequest SubsetRequest;

        protected virtual Subset<IkaPaketoKalypsisListDto> Subset { get; set; }
        private bool IsLoading = false;
        /// <summary>
        /// One-slot semaphore that makes LoadSubset calls run one after another, so overlapping
        /// reads never write Subset and Paketa at once.
        /// </summary>
        private readonly SemaphoreSlim LoadLock = new SemaphoreSlim(1, 1);

        protected override void OnInitialized()
        {
            InitializeSubset();
        }

        private async Task OnPaketoIdChanged(int? paketoId)
        {
            PaketoSelectedId = paketoId;

            // The id is looked up only among the rows of the last load; if it is not there,
            // Kodikos is sent as "". A null id gives "" through Nullable ToString, and nameof
            // resolves to "Kodikos" at compile time, so a null item is not dereferenced.
            var item = Subset.Data.FirstOrDefault(e => e.Id == paketoId);
            await PaketoSelectedIdChanged.InvokeAsync(new Dictionary<string, string>() {
                { "PaketoKalypsisId", PaketoSelectedId.ToString() },
                { nameof(item.Kodikos), item?.Kodikos ?? "" }
            });

            // Closes any open Telerik popup containers through a page-level JavaScript function
            // once the selection is reported.
            await _js.InvokeVoidAsync("taldevelBlazor.hideAllTelerikAnimationContainers");
        }

        protected void InitializeSubset()
        {
            // The initial request starts at index 0 with length 9999 and no filters; SearchPaketo
            // replaces it on every read.
            SubsetRequest = new SubsetRequest()
            {
                StartIndex = 0,
                Length = 9999,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>()
            };

            Subset = new Subset<IkaPaketoKalypsisListDto>();
        }

        protected async Task LoadSubset()
        {
            // A read that arrives while a load is pending waits for it to finish, then fetches its
            // own request.
            var request = SubsetRequest;
            await LoadLock.WaitAsync();
            IsLoading = true;
            try
            {
                Subset = await IkaHttpService.GetIkaPaketaKalypsisSubset(request);
                TotalPaketa = Subset.TotalLength;
                // Each label is Kodikos, a dash, then Perigrafi passed through TrimLektiko with a
                // limit of 100; for example, code A1 gives "A1-" followed by the trimmed text.
                Paketa = Subset.Data.Select(x => new Pair<int, string>(x.Id, $"{x.Kodikos}-{UIUtils.TrimLektiko(x.Perigrafi, trimAtLength: 100)}")).ToList();
            }
            finally
            {
                // Releasing in finally keeps a failed HTTP call from leaving the semaphore taken,
                // which would make every later load wait forever.
                IsLoading = false;
                LoadLock.Release();
            }
        }

        /// <summary>
        /// Returns null when the id is null or the service returns no row; otherwise it builds the
        /// same label format as LoadSubset.
        /// </summary>
        private async Task<Pair<int, string>> SearchKpkById(int? id)
        {
            if (id is null) return null;
            var response = await IkaHttpService.GetIkaPaketaKalypsisByIds(new int[] { id.Value });
            var x = response?.FirstOrDefault();
            if (x is null) return null;
            return new Pair<int, string>(x.Id, $"{x.Kodikos}-{UIUtils.TrimLektiko(x.Perigrafi, trimAtLength: 100)}");
        }

        protected async Task SearchPaketo(ComboBoxReadEventArgs args)
        {
            // Skip and PageSize come from the combo box. With the Or operator a row matches when
            // any single filter matches.
            SubsetRequest = new SubsetRequest
            {
                StartIndex = args.Request.Skip,
                Length = args.Request.PageSize,
                Sorts = new List<PropertySort>(),
                Filters = new List<PropertyFilter>(),
                FilterOperator = FilterOperator.Or
            };

            if (args.Request.Filters.Count > 0)
            {
                // Only the first filter descriptor is read. Typing "abc 12" yields four filters:
                // Kodikos=abc, Perigrafi=abc, Kodikos=12 and Perigrafi=12.
                var txt = ((args.Request.Filters[0] as FilterDescriptor).Value.ToString()).Trim();
                var filters = new List<PropertyFilter>();
                foreach (var f in txt.Split(" "))
                {
                    filters.Add(new PropertyFilter("Kodikos", f));
                    filters.Add(new PropertyFilter("Perigrafi", f));
                }

                TokenSource.Cancel();
                TokenSource.Dispose();
                TokenSource = new CancellationTokenSource();
                var ct = TokenSource.Token;
                // If a newer read cancels the source during this wait, Task.Delay throws
                // TaskCanceledException, so the superseded read stops here without loading. Reads
                // without filter text skip the wait.
                await Task.Delay(500, ct);

                SubsetRequest.Filters = filters;
            }

            await LoadSubset();

            if (args != null)
            {
                if (Paketa == null)
                    args.Data = new List<Pair<int?, string>>();
                else
                    args.Data = Paketa;
                // FilteredLength, not TotalLength, tells the box how many matching rows exist for
                // paging.
                args.Total = Subset?.FilteredLength ?? 0;
            }
        }

        public void Dispose()
        {
            // Exceptions from disposing the token source are swallowed so component teardown
            // continues.
            try { TokenSource.Dispose(); }
            catch { }
        }
    }
}
