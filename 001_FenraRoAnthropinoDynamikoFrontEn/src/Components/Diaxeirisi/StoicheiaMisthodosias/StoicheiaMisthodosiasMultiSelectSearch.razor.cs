/*
 * Renders a filterable, virtually scrolled Telerik multi-select of payroll item templates whose
 * selected ids are shared with a parent through StoicheiaSelectedIds and
 * SelectedStoicheiaProtypaIdsChanged. On initialization it prepares a default request and, if
 * codes were passed in, looks them up by KodikosTaldevel, appends their ids to the selection and
 * notifies the parent. Each OnRead from the multi-select builds a fresh SubsetRequest from the
 * page and filter text, delays typed filters, and runs LoadSubset, which a one-slot semaphore
 * keeps to one load at a time. Selected ids that are not in the loaded page get their labels from
 * SearchStoicheiaProtypaByIds, passed as the ValueMapper.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using Telerik.DataSource;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class StoicheiaMisthodosiasMultiSelectSearch : ComponentBase, IDisposable
{
    #region Parameters
    
    [Parameter] public string Label { get; set; } = "Στοιχεία Μισθοδοσίας Πρότυπα";
    [Parameter] public int ItemHeight { get; set; } = 35;
    [Parameter] public string Class { get; set; } = "col-12";

    #endregion

    /// <summary>
    /// The parent's selection; OnStoicheiaProtypaIdsChanged replaces this reference with the list
    /// the multi-select sends, while preselection appends to it in place.
    /// </summary>
    [Parameter] public List<int> StoicheiaSelectedIds { get; set; }

    [Parameter] public EventCallback<List<int>> SelectedStoicheiaProtypaIdsChanged { get; set; }
    [Parameter] public List<int> PreselectedStoicheiaKodikoiEgkritos { get; set; }
    
    [Parameter] public bool Required { get; set; }
    
    [Inject] public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }
    
    /// <summary>
    /// Shared between the read handler, which replaces it on every read, and LoadSubset, which
    /// sends whichever instance is current when it starts.
    /// </summary>
    protected SubsetRequest SubsetRequest;

    public bool IsLoadingStoicheiaProtypa = false;

    private TelerikMultiSelect<Pair<int, string>, int> MultiSelect;

    public List<Pair<int, string>> StoicheiaProtypa { get; set; }

    protected virtual Subset<StoicheioMisthodosiasProtypoListDto> Subset { get; set; }
    public int TotalStoicheiaProtypa { get; set; }

    public List<Pair<int, string>> PreselectedStoicheiaProtypa { get; set; } = new();

    /// <summary>
    /// Replaced on each filtered read so that only the newest typed filter gets through its delay.
    /// </summary>
    private CancellationTokenSource TokenSource = new CancellationTokenSource();

    /// <summary>
    /// One slot, so that only one LoadSubset call at a time writes Subset, StoicheiaProtypa and the
    /// loading flag.
    /// </summary>
    private readonly SemaphoreSlim LoadLock = new SemaphoreSlim(1, 1);

    protected override async Task OnInitializedAsync()
    {
        InitializeSubset();
        // Runs once, after the default request exists, so preselected codes are resolved before
        // the first render that binds the value.
        await GetPreselectedStoicheiaByKodikosEgkritos();
    }

    protected void InitializeSubset()
    {
        SubsetRequest = new()
        {
            StartIndex = 0,
            Length = 9999,
            Filters = new(),
            Sorts = new()
        };
        Subset = new();
    }
    
    protected async Task LoadSubset()
    {
        // A read that arrives during a load waits for it to finish, then fetches its own request.
        var request = SubsetRequest;
        await LoadLock.WaitAsync();
        IsLoadingStoicheiaProtypa = true;
        try
        {
            // Appended to the captured request just before sending, which orders results by
            // Syntomografia.
            request.Sorts.Add(new PropertySort(nameof(StoicheioMisthodosiasProtypoListDto.Syntomografia), false));
            
            Console.WriteLine("11111111111111");
            Subset = await StoicheiaMisthodosiasHttpService.GetListSubset(request);
            // TotalLength is kept here, while the multi-select is given FilteredLength as its
            // total in the read handler.
            TotalStoicheiaProtypa = Subset.TotalLength;
            // Display text is "Syntomografia - group type description", plus " - KodikosTaldevel" only
            // when it has a value. For example: "ABC - X - 12". The same format is built in
            // SearchStoicheiaProtypaByIds and GetPreselectedStoicheiaByKodikosEgkritos and must stay
            // in step.
            StoicheiaProtypa = Subset.Data.Select(x => new Pair<int, string>(x.Id, x.Syntomografia + " - " + x.TyposOmadasStoicheiouMisthodosias.GetDescription() + (x.KodikosTaldevel.HasValue ? $" - {x.KodikosTaldevel}" : ""))).ToList();
            
            Console.WriteLine("222222222222");
            Console.WriteLine("3333333333");
        }
        finally
        {
            // Cleared and the lock released in finally, so a failed request still frees the next
            // waiting load.
            IsLoadingStoicheiaProtypa = false;
            LoadLock.Release();
        }

        StateHasChanged();
    }
    
    private async Task SearchStoicheioProtypoMultiSelect(MultiSelectReadEventArgs args)
    {
        // Skip and PageSize come from the virtual scroll, for example Skip 40 and PageSize 20 for
        // the third page; filters are combined with Or.
        SubsetRequest = new()
        {
            StartIndex = args.Request.Skip,
            Length = args.Request.PageSize,
            Sorts = new(),
            Filters = new(),
            FilterOperator = DataModel.FilterOperator.Or
        };
        Console.WriteLine("SearchStoicheioProtypoMultiSelect!!!");
        if (args.Request.Filters.Count > 0)
        {
            var split = (args.Request.Filters[0] as FilterDescriptor).ConvertedValue.ToString().Trim();
            List<PropertyFilter> propertyFilters = new List<PropertyFilter>();
            // Text made only of digits is treated as an Id, for example "12" gives one Id filter
            // of "12"; "0" adds no filter, so the request then has no filters.
            if (split.All(char.IsDigit))
            {
                PropertyFilter propertyFilter = new("Id", split);
                if (split != "0")
                {
                    propertyFilters.Add(propertyFilter);
                }
            }
            else
            {
                // Each space-separated word adds an Onoma and a Syntomografia filter, so "abc def"
                // gives four filters joined by Or.
                foreach (var s in split.Split(" "))
                {
                    propertyFilters.Add(new PropertyFilter("Onoma", s));
                    propertyFilters.Add(new PropertyFilter("Syntomografia", s));
                }
            }
            
            // Cancelling the previous source makes an earlier read still waiting in its delay end
            // with a cancellation exception, so it never reaches LoadSubset.
            TokenSource.Cancel();
            TokenSource.Dispose();
            TokenSource = new CancellationTokenSource();
            var token = TokenSource.Token;
                
            // Waits 500 ms for typing to pause; the filters are only attached after this wait.
            await Task.Delay(500, token);
            
            SubsetRequest.Filters = propertyFilters;
        }

        await LoadSubset();

        if (args != null)
        {
            // Falls back to an empty list and zero, so the multi-select gets defined data even
            // when nothing loaded.
            args.Data = StoicheiaProtypa ?? new();
            args.Total = Subset?.FilteredLength ?? 0;
        }

    }

    /// <summary>
    /// Used as the ValueMapper: with virtual scrolling the multi-select calls it for selected ids
    /// whose items are not in the current page, so their chips can show text.
    /// </summary>
    private async Task<List<Pair<int, string>>> SearchStoicheiaProtypaByIds(List<int> ids)
    {
        if (ids is null || ids.Count == 0)
        {
            return new List<Pair<int, string>>();
        }
        
        if (ids is not null && ids.Count() > 0)
        {
            Console.WriteLine("ids : " + FilterHelper.EnumerableToPropertyFilterValue(ids, false));
            Console.WriteLine("StoicheiaProtypa : " + JsonConvert.SerializeObject(StoicheiaProtypa));
            // Asks for all given ids in one request, with the ids joined into a single Id filter
            // value by FilterHelper.
            SubsetRequest selectedUgProtypoSubsetRequest = new()
            {
                Length = 99999999,
                Filters = new()
                {
                    new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Id), FilterHelper.EnumerableToPropertyFilterValue(ids, false))
                },
                Sorts = new()
            };

            var selectedUgProtypoSubset =  await StoicheiaMisthodosiasHttpService.GetListSubset(selectedUgProtypoSubsetRequest);
            List<Pair<int, string>> result = new();
            foreach (var x in selectedUgProtypoSubset.Data)
            {
                result.Add(new Pair<int, string>(x.Id, x.Syntomografia + " - " + x.TyposOmadasStoicheiouMisthodosias.GetDescription() + (x.KodikosTaldevel.HasValue ? $" - {x.KodikosTaldevel}" : "")));
            }
            
            return result;
        }
        
        return await Task.FromResult(new List<Pair<int, string>>());
    }

    /// <summary>
    /// Preselection matches on KodikosTaldevel, not Id. When codes are given, StoicheiaSelectedIds
    /// must already be non-null, because the found ids are appended to it and the parent is told.
    /// </summary>
    private async Task GetPreselectedStoicheiaByKodikosEgkritos()
    {
        if (PreselectedStoicheiaKodikoiEgkritos is not null && PreselectedStoicheiaKodikoiEgkritos.Count > 0)
        {
            Console.WriteLine("PreselectedStoicheiaKodikoiEgkritos != null");

            SubsetRequest selectedStoicheiaSubsetRequest = new()
            {
                Length = 99999999,
                Filters = new()
                {
                    new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.KodikosTaldevel), FilterHelper.EnumerableToPropertyFilterValue(PreselectedStoicheiaKodikoiEgkritos, false))
                },
                Sorts = new()
            };
            var selectedStoicheiaSubset =  await StoicheiaMisthodosiasHttpService.GetListSubset(selectedStoicheiaSubsetRequest);

            // Deferred query, enumerated once by AddRange into PreselectedStoicheiaProtypa and
            // again to collect the ids.
            IEnumerable<Pair<int, string>> options = selectedStoicheiaSubset.Data.Select(x => new Pair<int, string>(x.Id, x.Syntomografia + " - " + x.TyposOmadasStoicheiouMisthodosias.GetDescription() + (x.KodikosTaldevel.HasValue ? $" - {x.KodikosTaldevel}" : "")));
            PreselectedStoicheiaProtypa.AddRange(options);
            StoicheiaSelectedIds.AddRange(options.Select(s => s.Key));
            // Tells the parent about the appended ids, since they were added without going through
            // ValueChanged.
            await SelectedStoicheiaProtypaIdsChanged.InvokeAsync(StoicheiaSelectedIds);
            StateHasChanged();
        }
    }

    
    /// <summary>
    /// Stores the multi-select's new list and passes the same list to the parent.
    /// </summary>
    private async Task OnStoicheiaProtypaIdsChanged(List<int> ids)
    {
        StoicheiaSelectedIds = ids;
        await SelectedStoicheiaProtypaIdsChanged.InvokeAsync(StoicheiaSelectedIds);
    }
    
    /// <summary>
    /// Only disposes the token source; any exception from that is swallowed.
    /// </summary>
    public void Dispose()
    {
        try
        {
            TokenSource.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Sequence numbers are fixed constants so Blazor can match render frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);

        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "d-flex align-items-center mb-1");
        builder.OpenElement(4, "span");
        builder.AddContent(5, Label);
        builder.AddContent(6, " ");
        builder.AddContent(7, Required ? "*" : "");
        // Header text naming the three parts of each item's display text, in the same order they
        // are built in LoadSubset.
        builder.AddMarkupContent(8, "\r\n            (Συντομογραφία - Τύπος Ομάδας - Κωδικός Έγκριτος)\r\n        ");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<EgLoader>(9);
        // Bound to the public loading flag that LoadSubset sets and clears.
        builder.AddAttribute(10, "IsLoading", IsLoadingStoicheiaProtypa);
        builder.AddAttribute(11, "LoaderSize", "md");
        builder.CloseComponent();

        // The expression identifies the bound property for the multi-select's value binding; it
        // points at StoicheiaSelectedIds.
        Expression<Func<List<int>>> valueExpression = () => StoicheiaSelectedIds;
        Func<List<int>, Task<List<Pair<int, string>>>> valueMapper = SearchStoicheiaProtypaByIds;

        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(12);
        builder.AddAttribute(13, "OnRead", EventCallback.Factory.Create<MultiSelectReadEventArgs>(this, SearchStoicheioProtypoMultiSelect));
        builder.AddAttribute(14, "ValueMapper", valueMapper);
        builder.AddAttribute(15, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddAttribute(16, "Placeholder", "Επιλογή...");
        // Key holds the item Id and Value the display text built by the three lookup methods.
        builder.AddAttribute(17, "ValueField", "Key");
        builder.AddAttribute(18, "TextField", "Value");
        builder.AddAttribute(19, "Filterable", true);
        builder.AddAttribute(20, "ItemHeight", (decimal)ItemHeight);
        // Matches the page size that reaches the read handler as args.Request.PageSize.
        builder.AddAttribute(21, "PageSize", 20);
        builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(23, "ClearButton", true);
        builder.AddAttribute(24, "AutoClose", false);
        builder.AddAttribute(25, "Class", "w-100");
        builder.AddAttribute(26, "Value", StoicheiaSelectedIds);
        builder.AddAttribute(27, "ValueExpression", valueExpression);
        builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, async stoicheiaProtypaIds => await OnStoicheiaProtypaIdsChanged(stoicheiaProtypaIds)));
        // Stores the rendered multi-select instance in the MultiSelect field after each render.
        builder.AddComponentReferenceCapture(29, component => MultiSelect = (TelerikMultiSelect<Pair<int, string>, int>)component);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
