/*
 * Blazor component that lets the user pick one employee from a Telerik combo box whose pages are
 * fetched on demand from ErgazomenosHttpService. Each combo read goes through SearchErgazomenos,
 * which builds a fresh SubsetRequest from the read's skip, page size and typed text, debounces
 * typed searches, and then calls LoadSubset. LoadSubset adds fixed sorts and filters, fetches the
 * page and turns it into key/text pairs for the combo. SubsetRequest, Subset, Ergazomenoi and
 * IsLoadingErgazomenous are shared between these methods and the render tree. The selected id
 * flows both ways through ErgazomenosSelectedId and its Changed callback, while
 * SearchErgazomenosById gives the combo the text for a selected id.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Sotsera.Blazor.Toaster.Core.Models;
using FilterOperator = FenraRo.AnthropinoDynamiko.DataModel.FilterOperator;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;

[Authorize]
[Layout(typeof(MainLayout))]
public class ErgazomenosSearch : ComponentBase, IDisposable
{
    #region Fields

    /// <summary>
    /// Backing store for ErgazomenosSelectedId, so the setter can compare old and new values before
    /// raising the change callback.
    /// </summary>
    private int? _ergazomenosSelectedId;
    /// <summary>
    /// Starts true, so by default every load also filters on the active employee status; the
    /// checkbox in the label area binds to it.
    /// </summary>
    private bool OnlyEnergoi { get; set; } = true;
    protected SubsetRequest SubsetRequest;
    /// <summary>
    /// Replaced on every filtered read, so only the newest typed search survives its debounce
    /// delay.
    /// </summary>
    private CancellationTokenSource TokenSource = new CancellationTokenSource();
    /// <summary>
    /// Blocks overlapping loads in LoadSubset and drives the EgLoader spinner.
    /// </summary>
    private bool IsLoadingErgazomenous = false;

    #endregion

    #region Parameters

    [Parameter]
    public bool ShowLabel { get; set; } = true;

    [Parameter]
    public int ItemHeight { get; set; } = 35;

    [Parameter]
    public int? ErgazomenosSelectedId
    {
        get => _ergazomenosSelectedId;
        // The callback fires only on a real change, and also when the parent assigns a new value;
        // its task is not awaited, so the setter returns before the parent handles it.
        set
        {
            if (_ergazomenosSelectedId == value) return;
            _ergazomenosSelectedId = value;
            ErgazomenosSelectedIdChanged.InvokeAsync(_ergazomenosSelectedId);
        }
    }

    [Parameter]
    public EventCallback<int?> ErgazomenosSelectedIdChanged { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public bool Required { get; set; }

    [Parameter]
    public bool ShowCount { get; set; }

    [Parameter]
    public bool ShowErgazomenosNavigationButton { get; set; }

    [Parameter]
    public bool UseWithoutErgazomenosOption { get; set; }

    #endregion

    #region Properties

    [Inject]
    private ErgazomenosHttpService _ergazomenosHttpService { get; set; }

    [Inject]
    private IAppStateService _appStateSrv { get; set; }

    [Inject] private IJSRuntime _js { get; set; }

    public List<Pair<int?, string>> Ergazomenoi { get; set; } = new();

    public int TotalErgazomenoi { get; set; }

    protected virtual Subset<ErgazomenosMinimalDto> Subset { get; set; }

    protected List<int> PageSizes = new List<int> { 10, 25, 50, 100 };

    /// <summary>
    /// The link to the employee page needs all three: a selected id, the parameter turned on, and a
    /// user who is an admin or staff-office clerk.
    /// </summary>
    public bool IsNavigationToErgazomenosVisible
    {
        get
        {
            return ErgazomenosSelectedId.HasValue
                && ShowErgazomenosNavigationButton
                && _appStateSrv.User.IsAdminOrYpallilosGrafeiouProsopikou();
        }
    }

    #endregion

    #region Methods

    protected override void OnInitialized()
    {
        InitializeSubset();
    }

    /// <summary>
    /// The combo reports a new selection here; after storing it, a JavaScript helper closes any
    /// open Telerik popup containers.
    /// </summary>
    private async Task OnErgazomenosIdChanged(int? ergazomenosId)
    {
        ErgazomenosSelectedId = ergazomenosId;
        await _js.InvokeVoidAsync("taldevelBlazor.hideAllTelerikAnimationContainers");
    }

    /// <summary>
    /// Resets the request to a first-row, 9999-row read with no filters or sorts and empties
    /// Subset. It does not fetch, and Ergazomenoi keeps its items until the next LoadSubset. It
    /// runs on init and whenever the active-only checkbox changes, so the new filter applies from
    /// the combo's next read.
    /// </summary>
    protected void InitializeSubset()
    {
        Console.WriteLine($"InitializeSubsetAndLoadData IsLoadingErgazomenous {IsLoadingErgazomenous}");

        SubsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 9999,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>(),
        };

        Subset = new Subset<ErgazomenosMinimalDto>();
    }

    protected async Task LoadSubset()
    {
        Console.WriteLine($"IsLoadingErgazomenous {IsLoadingErgazomenous}");
        // A read that arrives while another load is running waits for it to end, then loads its own
        // request, so the caller hands the combo the page it asked for.
        var subsetRequest = SubsetRequest;
        // Polls every 50 ms until the running load clears the flag.
        while (IsLoadingErgazomenous)
        {
            await Task.Delay(50);
        }
        // The running load may have replaced SubsetRequest, so the captured request is put back.
        SubsetRequest = subsetRequest;

        IsLoadingErgazomenous = true;

        // Surname then first name; these sorts and the role filter are appended to whatever the
        // request already holds.
        SubsetRequest.Sorts.Add(new PropertySort("Eponimo", false));
        SubsetRequest.Sorts.Add(new PropertySort("Onoma", false));
        SubsetRequest.Filters.Add(new PropertyFilter("filter-by-user-role", "True"));

        if (OnlyEnergoi)
            SubsetRequest.Filters.Add(new PropertyFilter("KatastasiErgazomenou", ((int)KatastasiErgazomenou.Energos).ToString()));

        // A failed request has already shown its error and answers no subset; an empty one ends the load.
        Subset = await _ergazomenosHttpService.GetMinimalSubset(SubsetRequest) ?? new();
        TotalErgazomenoi = Subset.TotalLength;
        // Each DTO becomes a nullable id key with its description as text, matching the combo's
        // ValueField and TextField.
        Ergazomenoi = Subset.Data.Select(x => new Pair<int?, string>(x.Id, x.GetErgazomenosDescription())).ToList();

        // Key -1 marks the "no employee" entry. It goes on top of the first page only. It counts
        // toward Ergazomenoi.Count in the label but not toward args.Total.
        if (UseWithoutErgazomenosOption && subsetRequest.StartIndex == 0 && (Ergazomenoi.Count == 0 || Ergazomenoi[0].Key != -1))
        {
            Ergazomenoi.Insert(0, new() { Key = -1, Value = "-- ΧΩΡΙΣ ΕΡΓΑΖΟΜΕΝΟ --" });
        }
        IsLoadingErgazomenous = false;

        StateHasChanged();
    }

    /// <summary>
    /// OnRead handler. A new request is built from the combo's Skip and PageSize, so values
    /// appended by earlier loads never carry over.
    /// </summary>
    protected async Task SearchErgazomenos(ComboBoxReadEventArgs args)
    {
        SubsetRequest = new SubsetRequest
        {
            StartIndex = args.Request.Skip,
            Length = args.Request.PageSize,
            Sorts = new List<PropertySort>(),
            Filters = new List<PropertyFilter>(),
            FilterOperator = FilterOperator.And,
        };

        if (args?.Request.Filters.Count > 0)
        {
            var searchText = (args.Request.Filters[0] as FilterDescriptor).ConvertedValue.ToString().Trim();
            List<PropertyFilter> propertyFilters = new List<PropertyFilter>();
            // Text made only of digits is matched against the tax number (Afm); any other text is
            // split on spaces, and each word is tried against both surname and first name. For
            // example, "Pap Ni" yields four filters: Eponimo=Pap, Onoma=Pap, Eponimo=Ni, Onoma=Ni.
            if (searchText.All(char.IsDigit))
            {
                propertyFilters.Add(new PropertyFilter("Afm", searchText));
            }
            else
            {
                var searchStrings = searchText.Split(" ");
                foreach (var searchString in searchStrings)
                {
                    propertyFilters.Add(new PropertyFilter("Eponimo", $"{searchString}"));
                    propertyFilters.Add(new PropertyFilter("Onoma", $"{searchString}"));
                }
            }
            // Debounce: cancelling the previous token makes an older read still in its 500 ms wait
            // return without loading or filling args. Typing "ab" and then "abc" within half a
            // second therefore loads only "abc". Reads with no filter skip the wait.
            TokenSource.Cancel();
            TokenSource.Dispose();
            TokenSource = new CancellationTokenSource();
            var delayToken = TokenSource.Token;
            try
            {
                await Task.Delay(500, delayToken);
            }
            catch (TaskCanceledException)
            {
                return;
            }
            // The filters are set only after the wait, so a cancelled read never touches the
            // shared request.
            SubsetRequest.Filters = propertyFilters;
        }

        await LoadSubset();

        if (args is not null)
        {
            // Data is the converted page (with the optional -1 entry), and Total is the server's
            // filtered count that the virtual scroll uses to size the list.
            args.Data = Ergazomenoi ?? new();
            args.Total = Subset?.FilteredLength ?? 0;
        }
    }

    /// <summary>
    /// Used as the combo's ValueMapper to get the display pair for a selected id. A null id gives a
    /// null key with empty text; when the service returns no match, both parts are null.
    /// </summary>
    private async Task<Pair<int?, string>> SearchErgazomenosById(int? id)
    {
        if (!id.HasValue) return new Pair<int?, string>(null, "");

        var ergazomenosMinimalDto = (await _ergazomenosHttpService.GetErgazomenosMinimalByIds(new[] { id.Value }))?.FirstOrDefault();

        return new Pair<int?, string>(ergazomenosMinimalDto?.Id, ergazomenosMinimalDto?.GetErgazomenosDescription());
    }

    /// <summary>
    /// Any exception from disposing the token source is swallowed, so teardown of the component
    /// cannot fail here.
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
    /// Render tree written by hand. Each sequence number must stay fixed for its position so
    /// Blazor's diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");

        if (ShowLabel)
        {
            builder.OpenComponent<RequiredLabel>(1);
            // The asterisk shows only while a value is required and nothing is selected yet.
            builder.AddAttribute(2, "IsAsteriskVisible", Required && !ErgazomenosSelectedId.HasValue);
            builder.AddAttribute(3, "Class", "d-flex align-items-center");
            builder.AddAttribute(4, "LabelTextContent", (RenderFragment)(labelBuilder =>
            {
                labelBuilder.OpenElement(5, "span");
                labelBuilder.AddMarkupContent(6, "\r\n                    Εργαζόμενος\r\n");
                if (ShowCount)
                {
                    labelBuilder.OpenElement(7, "span");
                    labelBuilder.AddAttribute(8, "class", "text-primary");
                    // With ShowCount, the label shows the size of the current page list in
                    // brackets, or nothing when the list is empty.
                    labelBuilder.AddContent(9, Ergazomenoi?.Count > 0 ? $" ({Ergazomenoi.Count})" : "");
                    labelBuilder.CloseElement();
                }
                labelBuilder.CloseElement();
            }));
            builder.AddAttribute(10, "RightContent", (RenderFragment)(rightBuilder =>
            {
                if (IsNavigationToErgazomenosVisible)
                {
                    rightBuilder.OpenElement(11, "a");
                    rightBuilder.AddAttribute(12, "class", "btn btn-flat-primary btn-sm p-0 m-0 ml-1");
                    // Opens the selected employee's page in a new tab.
                    rightBuilder.AddAttribute(13, "href", $"/Ergazomenos/{ErgazomenosSelectedId}");
                    rightBuilder.AddAttribute(14, "target", "_blank");
                    rightBuilder.AddMarkupContent(15, "<i class=\"fas fa-user-edit fa-lg text-primary\"></i>");
                    rightBuilder.CloseElement();
                }
                rightBuilder.OpenElement(16, "div");
                rightBuilder.AddAttribute(17, "class", "d-flex align-items-center ml-auto");
                rightBuilder.AddMarkupContent(18, "<small>Μόνο Ενεργοί</small>");
                rightBuilder.OpenComponent<TelerikCheckBox<bool>>(19);
                rightBuilder.AddAttribute(20, "Class", "ml-1");
                // Besides the two-way Value binding below, each change also resets the request
                // through InitializeSubset.
                rightBuilder.AddAttribute(21, "OnChange", EventCallback.Factory.Create<object>(this, InitializeSubset));
                rightBuilder.AddAttribute(22, "Value", OnlyEnergoi);
                rightBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => OnlyEnergoi = value));
                rightBuilder.AddAttribute(24, "ValueExpression", (Expression<Func<bool>>)(() => OnlyEnergoi));
                rightBuilder.CloseComponent();
                rightBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<EgLoader>(25);
        builder.AddAttribute(26, "IsLoading", IsLoadingErgazomenous);
        builder.AddAttribute(27, "LoaderSize", "LoaderSize.Medium");
        builder.CloseComponent();

        // The combo is typed by the pair and its nullable int key. It pages 20 rows at a time in
        // virtual scroll mode, and every scroll or typed filter raises OnRead into
        // SearchErgazomenos.
        builder.OpenComponent<TelerikComboBox<Pair<int?, string>, int?>>(29);
        builder.AddAttribute(30, "Data", Ergazomenoi);
        builder.AddAttribute(31, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddAttribute(32, "Placeholder", "Επιλογή...");
        builder.AddAttribute(33, "ValueMapper", new Func<int?, Task<Pair<int?, string>>>(SearchErgazomenosById));
        builder.AddAttribute(34, "ValueField", "Key");
        builder.AddAttribute(35, "TextField", "Value");
        builder.AddAttribute(36, "OnRead", EventCallback.Factory.Create<ComboBoxReadEventArgs>(this, SearchErgazomenos));
        builder.AddAttribute(37, "Value", ErgazomenosSelectedId);
        builder.AddAttribute(38, "ValueExpression", (Expression<Func<int?>>)(() => ErgazomenosSelectedId));
        builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnErgazomenosIdChanged));
        builder.AddAttribute(40, "Filterable", true);
        builder.AddAttribute(41, "ItemHeight", (decimal)ItemHeight);
        builder.AddAttribute(42, "PageSize", 20);
        // The Contains operator only fills the read's filter descriptor; SearchErgazomenos reads
        // just the first descriptor's value and builds its own property filters.
        builder.AddAttribute(43, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(44, "ClearButton", true);
        builder.AddAttribute(45, "Enabled", !Disabled);
        builder.AddAttribute(46, "Class", "w-100");
        builder.AddAttribute(47, "ComboBoxSettings", (RenderFragment)(settingsBuilder =>
        {
            settingsBuilder.OpenComponent<ComboBoxPopupSettings>(48);
            settingsBuilder.AddAttribute(49, "MinWidth", "700px");
            settingsBuilder.AddAttribute(50, "MinHeight", "350px");
            settingsBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    #endregion
}
