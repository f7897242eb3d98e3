/*
 * Serves an authorized page at /Chtypimata that lists terminal clock-in records in an EgDataTable,
 * with a ChtypimataFilters bar above it. OnInitialized seeds the table with default filters for
 * the current day and two sorts, and marks the date range as required. When the table needs data
 * it raises OnLoadSubset, which fetches a page through OrometrisiHttpService using SubsetRequest
 * and passes the result back to the table. The filter bar forwards filter changes to the table
 * through the DataTable reference captured at render. Its two action buttons each call the service
 * and then ask the table to reload.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    /// <summary>
    /// Requires an authenticated user; the page renders inside the LayoutChooser layout component.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Chtypimata")]
    public class ChtypimataList : ComponentBase
    {
        [Inject] OrometrisiHttpService _orometrisiHttpService { get; set; }
        [Inject] IProsopikoAppStateService _appStateService { get; set; }

        public List<PropertyFilter> InitialFilters { get; set; }
        public List<PropertySort> InitialSorts { get; set; }
        /// <summary>
        /// Latest page of rows returned by the service; it is null until the first OnLoadSubset
        /// completes.
        /// </summary>
        public Subset<TermatikoEggrafiListDto> Subset { get; set; }
        /// <summary>
        /// Set by the component reference capture in BuildRenderTree, so it stays null until the
        /// table has rendered once; every use below checks for null first.
        /// </summary>
        public EgDataTable<TermatikoEggrafiListDto> DataTable { get; set; }
        public bool IsActionExecuting { get; set; }

        /// <summary>
        /// Given to both the filter bar and the table on each render, and sent to the service in
        /// OnLoadSubset; if a parent sets it to null, the filter bar is left out of the page.
        /// </summary>
        [Parameter]
        public SubsetRequest SubsetRequest { get; set; } = new();
        /// <summary>
        /// Replaced in OnInitialized with the names Apo and Eos.
        /// </summary>
        public List<string> RequiredFilters { get; set; } = new();

        /// <summary>
        /// Passed to the filter bar as IsSettingUpFilters and written back through
        /// IsSettingUpFiltersChanged, so it stays true until the bar reports otherwise.
        /// </summary>
        public bool IsFiltersLoading { get; set; } = true;

        public ChtypimataList()
        {
            IsFiltersLoading = true;
        }

        protected override void OnInitialized()
        {
            // Initialize initial filters and sorts
            var date = DateTime.Now;
            // The current day's bounds from the local clock, from midnight through 23:59:59.
            var dateFromTime = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            var dateToTime = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);

            // ParousiesMode is sent as the integer of ParousiesMode.Apous in text form, and the
            // day bounds use the format yyyy-MM-dd HH:mm; that format drops seconds, so the upper
            // bound 23:59:59 goes out as 23:59.
            InitialFilters = new List<PropertyFilter>()
            {
                new PropertyFilter(nameof(TermatikoEggrafiListFilters.ParousiesMode), ((int)ParousiesMode.Apous).ToString()),
                new PropertyFilter(nameof(TermatikoEggrafiListFilters.Apo), dateFromTime.ToString("yyyy-MM-dd HH:mm")),
                new PropertyFilter(nameof(TermatikoEggrafiListFilters.Eos), dateToTime.ToString("yyyy-MM-dd HH:mm")),
            };

            // Rows sort first by employee full name and then by Ora, both with the flag false.
            InitialSorts = new List<PropertySort>()
            {
                new PropertySort(nameof(TermatikoEggrafiListDto.ErgazomenosFullName), false),
                new PropertySort(nameof(TermatikoEggrafiListDto.Ora), false),
            };
            
            // Apo and Eos are given to the table as required filters, so the date range seeded
            // above is among them.
            RequiredFilters = new List<string>()
            {
                nameof(TermatikoEggrafiListFilters.Apo),
                nameof(TermatikoEggrafiListFilters.Eos)
            };
        }

        // Load subset on refresh of the grid
        public async Task OnLoadSubset()
        {
            Subset = await _orometrisiHttpService.GetEggrafesTermatikonSubset(SubsetRequest);
            // The table reads Subset as soon as this returns; an answer that came at once, inside a
            // render, would reach it only on a later render, so it is handed to the table here.
            if (DataTable != null) DataTable.Subset = Subset;
        }

        /// <summary>
        /// Handler for the filter bar's AnaktisiClicked: it sets the action flag, waits for
        /// AnaktisiEggrafonTermatikon on the service, then asks the table to reload its rows if it
        /// has rendered, and finally clears the flag.
        /// </summary>
        private async Task AntlisiOrometrisis()
        {
            IsActionExecuting = true;
            await _orometrisiHttpService.AnaktisiEggrafonTermatikon();
            DataTable?.ReloadGridData();
            IsActionExecuting = false;
        }

        /// <summary>
        /// Same sequence as AntlisiOrometrisis, here for the SygxronismosKartonErgazomenonClicked
        /// button and the service's SygxronismosKartonErgazomenon call.
        /// </summary>
        private async Task SygxronismosKartonErgazomenon()
        {
            IsActionExecuting = true;
            await _orometrisiHttpService.SygxronismosKartonErgazomenon();
            DataTable?.ReloadGridData();
            IsActionExecuting = false;
        }

        /// <summary>
        /// Builds the page by hand: a title, an optional filter bar, then a card that holds the
        /// table. The sequence numbers in this builder (0 to 23, plus 79) must stay fixed for each
        /// call site so that Blazor's diff can match frames across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
                titleBuilder.AddMarkupContent(2, "Χτυπήματα Ωρομέτρησης")));
            builder.CloseComponent();

            if (SubsetRequest != null)
            {
                builder.OpenComponent<ChtypimataFilters>(3);
                // Filter events reach the table only after DataTable has been captured, so events
                // raised before the first table render are dropped. Callbacks built with this as
                // the receiver also re-render this component after they run.
                builder.AddAttribute(4, "FilterChanged",
                    EventCallback.Factory.Create<PropertyFilter>(this, async filter => { if (DataTable != null) await DataTable.OnFilterChanged(filter); }));
                builder.AddAttribute(5, "FiltersChanged",
                    EventCallback.Factory.Create<PropertyFilter[]>(this, async filters => { if (DataTable != null) await DataTable.OnFiltersChanged(filters); }));
                builder.AddAttribute(6, "SubsetRequest", SubsetRequest);
                builder.AddAttribute(7, "AnaktisiClicked", EventCallback.Factory.Create(this, AntlisiOrometrisis));
                builder.AddAttribute(8, "SygxronismosKartonErgazomenonClicked", EventCallback.Factory.Create(this, SygxronismosKartonErgazomenon));
                builder.AddAttribute(9, "IsSettingUpFilters", IsFiltersLoading);
                builder.AddAttribute(10, "IsSettingUpFiltersChanged",
                    EventCallback.Factory.Create<bool>(this, value => IsFiltersLoading = value));
                builder.CloseComponent();
            }

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "card");
            // Static header markup, added as raw HTML in a single frame.
            builder.AddMarkupContent(13,
                "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\">" +
                "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">" +
                "<i class=\"fas fa-chalkboard-teacher mr-1\"></i> Χτυπήματα Ωρομέτρησης</h4></div>");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card-body");

            // The table receives the seeds from OnInitialized, the column fragment, and the
            // OnLoadSubset callback through which it asks for data.
            builder.OpenComponent<EgDataTable<TermatikoEggrafiListDto>>(16);
            builder.AddAttribute(17, "SubsetRequest", SubsetRequest);
            builder.AddAttribute(18, "InitialFilters", InitialFilters);
            builder.AddAttribute(19, "InitialSorts", InitialSorts);
            builder.AddAttribute(20, "RequiredFilters", RequiredFilters);
            builder.AddAttribute(21, "OnLoadSubset", EventCallback.Factory.Create(this, OnLoadSubset));
            // Subset is set inside OnLoadSubset, which also hands it to the table; the callback is
            // created with this as receiver, so this component re-renders afterwards as well.
            builder.AddAttribute(22, "Subset", Subset);
            // Column definitions come from BuildGridColumns, passed as a RenderFragment.
            builder.AddAttribute(23, "GridColumnsFragment", (RenderFragment)BuildGridColumns);
            // Captures the table instance once it renders, which gives the filter handlers, the
            // action handlers and OnLoadSubset access to it.
            builder.AddComponentReferenceCapture(79, value => DataTable = (EgDataTable<TermatikoEggrafiListDto>)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the Telerik GridColumn list. Templates receive each row as object and cast it
        /// with as, so they assume every row is a TermatikoEggrafiListDto. Field names set the DTO
        /// property used for sorting and filtering, while the templates decide what each cell
        /// shows.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(24);
            builder.AddAttribute(25, "Title", "Εργαζόμενος");
            builder.AddAttribute(26, "Field", nameof(TermatikoEggrafiListDto.ErgazomenosFullName));
            builder.AddAttribute(27, "Width", "300px");
            // The name links through ErgazomenosNavigation, using ErgazomenosId read through the
            // TermatikoEggrafiDto view of the row.
            builder.AddAttribute(28, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var item = context as TermatikoEggrafiListDto;
                TermatikoEggrafiDto entry = item;
                cellBuilder.OpenComponent<ErgazomenosNavigation>(29);
                cellBuilder.AddAttribute(30, "ErgazomenosId", entry.ErgazomenosId);
                cellBuilder.AddAttribute(31, "Text", item.ErgazomenosFullName);
                cellBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(33);
            builder.AddAttribute(34, "Title", "Πατρώνυμο");
            builder.AddAttribute(35, "Field", nameof(TermatikoEggrafiListDto.ErgazomenosOnomaPatros));
            builder.AddAttribute(36, "Width", "150px");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(38);
            builder.AddAttribute(39, "Title", "Εργ. Σχέση");
            builder.AddAttribute(40, "Field", nameof(TermatikoEggrafiListDto.ErgazomenosSchesiErgasias));
            builder.AddAttribute(41, "Width", "120px");
            // Sorting is off for this column, and cells show EnumHelper.GetDescription of the enum
            // value rather than the raw value.
            builder.AddAttribute(42, "Sortable", false);
            builder.AddAttribute(43, "Template", (RenderFragment<object>)(context => cellBuilder =>
                cellBuilder.AddContent(44, EnumHelper.GetDescription((context as TermatikoEggrafiListDto).ErgazomenosSchesiErgasias))));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(46);
            builder.AddAttribute(47, "Title", "Αρ. Κάρτας");
            builder.AddAttribute(48, "Field", nameof(TermatikoEggrafiListDto.ArithmosKartas));
            builder.AddAttribute(49, "Width", "150px");
            builder.CloseComponent();

            // Monada column with sorting off; it has no template, so the field value is shown as
            // is.
            builder.OpenComponent<GridColumn>(51);
            builder.AddAttribute(52, "Title", "Μονάδα");
            builder.AddAttribute(53, "Field", nameof(TermatikoEggrafiListDto.ErgazomenosMonada));
            builder.AddAttribute(54, "Sortable", false);
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(56);
            builder.AddAttribute(57, "Title", "Είδος Χτυπήματος");
            builder.AddAttribute(58, "Field", nameof(TermatikoEggrafiListDto.EidosEggrafisOras));
            builder.AddAttribute(59, "Width", "180px");
            // Field is EidosEggrafisOras, used for sorting and filtering, but the cell shows the
            // EidosEggrafisOrasPerigrafi text instead.
            builder.AddAttribute(60, "Template", (RenderFragment<object>)(context => cellBuilder =>
                cellBuilder.AddContent(61, (context as TermatikoEggrafiListDto).EidosEggrafisOrasPerigrafi)));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(63);
            builder.AddAttribute(64, "Title", "Ημ/νία");
            builder.AddAttribute(65, "Field", nameof(TermatikoEggrafiListDto.Ora));
            builder.AddAttribute(66, "Width", "180px");
            builder.AddAttribute(67, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                TermatikoEggrafiDto entry = context as TermatikoEggrafiListDto;
                // Date with the day first, followed by the time with seconds; a time of 9:07:03 in
                // the morning shows as 09:07:03 after the date.
                cellBuilder.AddContent(68, entry.Ora.ToString("dd/MM/yyyy HH:mm:ss"));
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(70);
            builder.AddAttribute(71, "Title", "Τερματικό");
            // Sorting and filtering use the terminal id, while the cell shows the terminal
            // description.
            builder.AddAttribute(72, "Field", nameof(TermatikoEggrafiListDto.TermatikoOrometrisisId));
            builder.AddAttribute(73, "Width", "150px");
            builder.AddAttribute(74, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var item = context as TermatikoEggrafiListDto;
                TermatikoEggrafiDto entry = item;
                cellBuilder.OpenElement(75, "span");
                cellBuilder.AddAttribute(76, "class", "mr-1");
                cellBuilder.AddContent(77, item.TermatikoOrometrisisPerigrafi);
                cellBuilder.CloseElement();
                // A warning icon follows the description when ChtypimaSeLathosTermatiko is true
                // for the row.
                if (entry.ChtypimaSeLathosTermatiko)
                {
                    cellBuilder.AddMarkupContent(78, "<span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i></span>");
                }
            }));
            builder.CloseComponent();
        }
    }
}
