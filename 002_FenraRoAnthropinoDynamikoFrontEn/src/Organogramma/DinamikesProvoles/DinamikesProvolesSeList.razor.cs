/*
 * Blazor page that shows one dynamic view of an app, chosen by the route, as a Telerik grid whose
 * columns are only known at run time. OnInitializedAsync loads the app's views and then runs
 * OnDinamikiProvoliChanged with the route's ProvoliId. That method selects the view and calls
 * LoadSelectedDinamikiProvoliData, which checks required filters and fetches rows as
 * ExpandoObjects with a column map. Filter controls send changes through
 * OnDinamikiProvoliFilterChanged into the shared SubsetRequestDP, and the data is then reloaded.
 * The render tree is written by hand and draws the info, filter and data cards from
 * SelectedDinamikiProvoli, DynamicColumns and Data.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.DinamikesProvoles
{
    /// <summary>
    /// The int constraints mean the route only matches when both segments are integers, and
    /// Authorize limits the page to authenticated users.
    /// </summary>
    [Microsoft.AspNetCore.Authorization.Authorize]
    [Layout(typeof(MainLayout))]
    [Route("/DynamikiProvoli/{AppId:int}/{ProvoliId:int}")]
    public class DinamikesProvolesSeList : ComponentBase, IHasSubsetHandler
    {
        [Inject]
        public Sotsera.Blazor.Toaster.IToaster Toaster { get; set; } = default!;

        [Inject]
        public DinamikesProvolesHttpService DinamikesProvolesHttpService { get; set; } = default!;

        [Inject]
        NavigationManager NavManager { get; set; } = default!;

        [Parameter]
        public int ProvoliId { get; set; }

        [Parameter]
        public int AppId { get; set; }

        public bool IsLoading { get; set; }

        /// <summary>
        /// Filled once in OnInitializedAsync. OnDinamikiProvoliChanged searches it by Id, so it
        /// must be loaded before that method runs.
        /// </summary>
        public DinamikiProvoliWithFitlersDto[] DinamikesProvolesList { get; set; } = default!;
        /// <summary>
        /// Null when no view is chosen or the id is not in DinamikesProvolesList; rendering and
        /// loading both test for null.
        /// </summary>
        public DinamikiProvoliWithFitlersDto SelectedDinamikiProvoli { get; set; } = default!;

        /// <summary>
        /// One request object is reused for every load. OnDinamikiProvoliChanged replaces its
        /// Filters and DinamikiProvoliId, and the filter callback updates it through SubsetHandler.
        /// </summary>
        public DinamikiProvoliSubsetRequest SubsetRequestDP { get; set; } = new()
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>()
        };
        /// <summary>
        /// Created only after the first load at the end of initialization, so that first load runs
        /// without it. Its callback reloads the selected view's data.
        /// </summary>
        public SubsetHandler SubsetHandler { get; set; } = default!;

        public TelerikGrid<System.Dynamic.ExpandoObject> Grid { get; set; } = default!;

        public IEnumerable<System.Dynamic.ExpandoObject> Data { get; set; } = default!;

        /// <summary>
        /// Maps each row field name (the key) to the column title (the value), as RenderGrid uses
        /// them.
        /// </summary>
        public Dictionary<string, string> DynamicColumns { get; set; } = default!;

        /// <summary>
        /// A new list is built on every read and handed to the pager settings.
        /// </summary>
        public List<int?> PageSizes { get => new List<int?>() { 25, 50, 100, 250, null }; }

        protected override async Task OnInitializedAsync()
        {
            // Set before the first await so the EgLoader shows during the initial fetches.
            IsLoading = true;

            // Only the first 200 views for the app are fetched. If ProvoliId is not among them,
            // SelectedDinamikiProvoli stays null and no grid is loaded.
            SubsetRequest subsetAllLocationsRequest = new()
            {
                StartIndex = 0,
                Length = 200,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>() {
                    new PropertySort("Perigrafi", false)
                }
            };
            // Restricts the views to the route's app; the id is sent as a string.
            PropertyFilter filter = new PropertyFilter("appId", AppId.ToString());
            subsetAllLocationsRequest.Filters.Add(filter);

            DinamikesProvolesList = (await DinamikesProvolesHttpService.GetSubsetWithFitlers(subsetAllLocationsRequest)).Data;

            // ProvoliId is a non-nullable int, so here the HasValue branch is always taken.
            await OnDinamikiProvoliChanged(ProvoliId);

            SubsetHandler = new SubsetHandler(async () =>
            {
                await LoadSelectedDinamikiProvoliData();
            });

            IsLoading = false;
        }

        private void NavigateBack()
        {
            NavManager.NavigateTo($"/DynamikesProvoles/{AppId}", false);
        }

        protected async Task OnDinamikiProvoliChanged(int? selectedDinamikiProvoliId)
        {
            // Clears the old view, columns, rows and filters. While the 200 ms delay is awaited,
            // the page can render with no cards or grid from the previous view.
            SelectedDinamikiProvoli = null!;
            DynamicColumns = null!;
            Data = null!;
            SubsetRequestDP.Filters = new List<PropertyFilter>();

            await Task.Delay(200);

            if (selectedDinamikiProvoliId.HasValue)
            {
                SubsetRequestDP.DinamikiProvoliId = selectedDinamikiProvoliId.Value;
                // FirstOrDefault gives null when the id is absent, despite the null-forgiving
                // operator.
                SelectedDinamikiProvoli = DinamikesProvolesList.FirstOrDefault(x => x.Id == SubsetRequestDP.DinamikiProvoliId)!;

                await LoadSelectedDinamikiProvoliData();
            }
            else
            {
                // Marks the request as having no view when the id is null.
                SubsetRequestDP.DinamikiProvoliId = -1;
            }
        }

        private async Task OnDinamikiProvoliFilterChanged(PropertyFilter propertyFilter)
        {
            // The filter goes into SubsetRequestDP first, so the reload that follows sends the
            // updated filters.
            await SubsetHandler.OnFilterChanged(propertyFilter, SubsetRequestDP);
            await LoadSelectedDinamikiProvoliData();
        }

        private async Task LoadSelectedDinamikiProvoliData()
        {
            if (SelectedDinamikiProvoli == null)
            {
                return;
            }

            if (SelectedDinamikiProvoli.Filters != null)
            {
                // Each required filter needs a request filter whose PropertyName equals its
                // ParameterName and whose value is not blank. The first one missing shows a
                // warning and stops, leaving Data as it was. For example, OnDinamikiProvoliChanged
                // has just emptied the filters, so a view with any required filter shows the
                // warning on first open and stays without a grid until the user fills it in.
                foreach (DinamikiProvoliFilterDto firter in SelectedDinamikiProvoli.Filters)
                {
                    bool filterValue = SubsetRequestDP.Filters.Any(f => f.PropertyName == firter.ParameterName && !string.IsNullOrWhiteSpace(f.Filter!));

                    if (firter.Required && !filterValue)
                    {
                        Toaster.Warning($"Το φίτλρο {firter.Perigrafi} είναι απαραίτητο");

                        return;
                    }
                }
            }

            // Loading is shown only after validation passes, so a rejected filter check never
            // shows the loader.
            IsLoading = true;
            SubSetWithColInfo<System.Dynamic.ExpandoObject> expandoObject = await DinamikesProvolesHttpService.GetDynamicDataSubset(SubsetRequestDP);

            // Both values are set together; the grid is drawn only when both are non-null.
            DynamicColumns = expandoObject.Columns;
            Data = expandoObject.Data;

            IsLoading = false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Δυναμικές Προβολές")));
            builder.CloseComponent();

            builder.OpenComponent<EgLoader>(3);
            builder.AddAttribute(4, "IsLoading", IsLoading);
            builder.CloseComponent();

            // The info and filter cards need a selected view, but the data card is always drawn
            // and shows an empty title without one.
            if (SelectedDinamikiProvoli != null)
            {
                RenderInfoCard(builder);

                if (SelectedDinamikiProvoli.Filters != null && SelectedDinamikiProvoli.Filters.Any())
                {
                    RenderFiltersCard(builder);
                }
            }

            RenderDataCard(builder);
        }

        /// <summary>
        /// Uses sequence numbers 0–4. It is called from both the filter card header and the data
        /// card header, so a view with filters shows two back buttons.
        /// </summary>
        private void RenderBackButton(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateBack));
            builder.AddMarkupContent(4, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
        }

        private void RenderInfoCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card");
            builder.AddMarkupContent(12, "<div class=\"card-header gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fa-solid fa-circle-info me-1\"></i> Πληροφορίες</h4></div>");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "card-body");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "row");

            // AddContent HTML-encodes the text, unlike the AddMarkupContent fallback.
            if (!string.IsNullOrWhiteSpace(SelectedDinamikiProvoli.Plirofories))
            {
                builder.OpenElement(17, "span");
                builder.AddContent(18, SelectedDinamikiProvoli.Plirofories);
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(19, "<span class=\"d-flex justify-content-center\">Δεν υπάρχουν πληροφορίες για αυτή τη προβολή</span>");
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderFiltersCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "card");

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "card-header gradient-header d-flex py-1");
            RenderBackButton(builder);
            builder.AddMarkupContent(34, "<h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-table mr-1\"></i> Φίλτρα</h4>");
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "card-body");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "row");

            // Filters are drawn in ascending Order. Each gets a label with "(*)" when required and
            // a DinamikiProvoliFilterControl wired to OnDinamikiProvoliFilterChanged.
            foreach (DinamikiProvoliFilterDto filter in SelectedDinamikiProvoli.Filters.OrderBy(f => f.Order))
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "form-group col-md-3");

                builder.OpenElement(41, "label");
                builder.AddAttribute(42, "class", "w-100");
                builder.AddContent(43, filter.Perigrafi);
                builder.AddContent(44, " ");
                builder.AddContent(45, filter.Required ? "(*)" : "");
                builder.CloseElement();

                builder.OpenComponent<DinamikiProvoliFilterControl>(46);
                builder.AddAttribute(47, "Filtro", filter);
                builder.AddAttribute(48, "OnFilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnDinamikiProvoliFilterChanged));
                builder.CloseComponent();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderDataCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "card");

            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "card-header gradient-header d-flex py-1");
            RenderBackButton(builder);
            builder.OpenElement(64, "h4");
            builder.AddAttribute(65, "class", "card-title mr-auto my-auto");
            builder.AddMarkupContent(66, "<i class=\"fas fa-table mr-1\"></i> ");
            builder.AddContent(67, SelectedDinamikiProvoli != null ? SelectedDinamikiProvoli.Perigrafi : "");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "card-body");
            // DynamicColumns and Data are null until a successful load and again right after a
            // view change, so only the card header shows then.
            if (DynamicColumns != null && Data != null)
            {
                RenderGrid(builder);
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderGrid(RenderTreeBuilder builder)
        {
            // The grid receives the full Data collection, so paging, sorting, grouping and the
            // filter row all work over the rows held in memory, starting at 50 rows per page.
            builder.OpenComponent<TelerikGrid<System.Dynamic.ExpandoObject>>(80);
            builder.AddAttribute(81, "Data", Data);
            builder.AddAttribute(82, "Pageable", true);
            builder.AddAttribute(83, "Sortable", true);
            builder.AddAttribute(84, "Groupable", true);
            builder.AddAttribute(85, "Resizable", true);
            builder.AddAttribute(86, "Reorderable", true);
            builder.AddAttribute(87, "PageSize", 50);
            builder.AddAttribute(88, "FilterMode", GridFilterMode.FilterRow);
            builder.AddAttribute(89, "ScrollMode", GridScrollMode.Scrollable);
            builder.AddAttribute(90, "RowHeight", 60m);

            builder.AddAttribute(91, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(0);
                toolbar.AddAttribute(1, "Command", "ExcelExport");
                toolbar.AddAttribute(2, "Icon", FontIcon.FileExcel);
                toolbar.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(4, "Εξαγωγή σε Excel")));
                toolbar.CloseComponent();
            }));

            builder.AddAttribute(92, "GridSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<GridPagerSettings>(0);
                settings.AddAttribute(1, "InputType", PagerInputType.Buttons);
                settings.AddAttribute(2, "PageSizes", PageSizes);
                settings.AddAttribute(3, "ButtonCount", 10);
                settings.CloseComponent();
            }));

            builder.AddAttribute(93, "GridExport", (RenderFragment)(export =>
            {
                export.OpenComponent<GridExcelExport>(0);
                // The export name is the view description joined to the local time in
                // yyyyMMdd-HHmm form.
                export.AddAttribute(1, "FileName", $"{SelectedDinamikiProvoli.Perigrafi}-{DateTime.Now:yyyyMMdd-HHmm}");
                // AllPages exports every row of Data, not just the visible page.
                export.AddAttribute(2, "AllPages", true);
                export.CloseComponent();
            }));

            builder.AddAttribute(94, "GridColumns", (RenderFragment)(columns =>
            {
                // Each column's FieldType comes from the runtime type of that field in the first
                // row. It falls back to string when there are no rows or the value is null. For
                // example, a decimal in the first row gives a decimal column, while null gives
                // string. Every key in DynamicColumns must exist in the first row, because the
                // dictionary indexer is used.
                IDictionary<string, object?>? firstRow = null;
                Type defaultType = typeof(string);

                if (Data != null && Data.Any())
                {
                    firstRow = Data.First();
                }

                foreach (KeyValuePair<string, string> column in DynamicColumns)
                {
                    Type fieldType = defaultType;
                    if (firstRow != null)
                    {
                        fieldType = firstRow[column.Key]?.GetType() ?? defaultType;
                    }

                    columns.OpenComponent<GridColumn>(0);
                    columns.AddAttribute(1, "HeaderClass", "text-wrap");
                    columns.AddAttribute(2, "Title", column.Value);
                    columns.AddAttribute(3, "Field", column.Key);
                    columns.AddAttribute(4, "FieldType", fieldType);
                    columns.AddAttribute(5, "Width", "200px");
                    // Keying each column by its field name lets Blazor match column components
                    // across renders when the column set changes.
                    columns.SetKey(column.Key);
                    columns.CloseComponent();
                }
            }));

            builder.CloseComponent();
        }
    }
}
