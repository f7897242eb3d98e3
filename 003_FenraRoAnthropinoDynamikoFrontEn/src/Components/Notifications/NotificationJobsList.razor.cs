/*
 * Blazor page that lists notification jobs in a paged, sortable Telerik grid, with multi-select
 * filters above it. OnInitializedAsync fills the option lists: subsystem pairs come over HTTP and
 * job domain types come from the injected provider. Each filter property reads its current
 * selection from the inherited SubsetRequest. Setting a filter sends a PropertyFilter to the
 * inherited OnFilterChanged. LoadSubset then fetches the matching page into Subset, and
 * BuildRenderTree builds the markup by hand: a filter card, then a results card holding a loader,
 * the grid wired to the inherited ReadItems, and a capture of the grid into Grid.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.Abstractions;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Notifications
{
    /// <summary>
    /// Only authenticated users can reach the page at "/NotificationJobsList", and LayoutChooser
    /// supplies its layout.
    /// </summary>
    [Authorize]
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/NotificationJobsList")]
    public class NotificationJobsList : BaseList<NotificationJobDto>
    {
        /// <summary>
        /// Server source for the job list, used only by LoadSubset.
        /// </summary>
        [Inject]
        ExternalNotificationsHttpService _notificationJobsHttpService { get; set; }
        /// <summary>
        /// Supplies the options for the type filter; OnInitializedAsync reads it without awaiting.
        /// </summary>
        [Inject]
        IDomainTypeProvider _domainTypeProvider { get; set; }

        /// <summary>
        /// Loads the key/text pairs for the subsystem filter.
        /// </summary>
        [Inject]
        PairsProsopikoHttpService _pairsHttpService { get; set; }

        /// <summary>
        /// Its HrApp value decides whether BuildRenderTree shows the subsystem filter.
        /// </summary>
        [Inject]
        BlazorAppOptions _blazorAppOptions { get; set; }

        /// <summary>
        /// Stays null until the awaited call in OnInitializedAsync returns, so any render before
        /// then passes null as the multi-select's Data.
        /// </summary>
        List<Pair<int, string>> HrAppPairs { get; set; }

        /// <summary>
        /// Assigned only after the HrAppPairs await completes, so it is null during the same early
        /// renders.
        /// </summary>
        List<NotificationJobDomainType> notificationJobDomainTypes { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The enum is requested by its name, so the string "HrApp" must match what the pairs
            // service expects.
            HrAppPairs = await _pairsHttpService.GetEnumPairs(nameof(HrApp));

            // Copied into a List so that each render binds the same materialized collection
            // instead of re-enumerating the provider's result.
            notificationJobDomainTypes = _domainTypeProvider.GetNotificationJobDomainTypes().ToList();
        }

        /// <summary>
        /// Bound to the subsystem multi-select; the value is keyed "hrApps" in the request filters
        /// and holds the selected HrApp keys.
        /// </summary>
        public List<int> HrAppsFilter
        {
            // Nothing is stored in this class; the selection is read back from SubsetRequest each
            // time.
            get { return FilterHelper.GetFilterList<int>(SubsetRequest, "hrApps", true); }
            // The setter does not keep the value. It turns the list into a filter value and queues
            // OnFilterChanged without awaiting it, so the getter shows the new selection only once
            // the base class has applied it to SubsetRequest.
            set { InvokeAsync(async () => await OnFilterChanged(new PropertyFilter("hrApps", FilterHelper.EnumerableToPropertyFilterValue(value)))); }
        }

        /// <summary>
        /// Works like HrAppsFilter, but the filter key is the DTO property name
        /// "NotificationJobDomainType" and it holds domain type Ids.
        /// </summary>
        public List<int> NotificationJobsDomainTypesFilter
        {
            get { return FilterHelper.GetFilterList<int>(SubsetRequest, nameof(NotificationJobDto.NotificationJobDomainType), true); }
            set { InvokeAsync(async () => await OnFilterChanged(new PropertyFilter(nameof(NotificationJobDto.NotificationJobDomainType), FilterHelper.EnumerableToPropertyFilterValue(value)))); }
        }

        /// <summary>
        /// Replaces Subset as a whole with the server's answer for the current SubsetRequest,
        /// including its filters.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await _notificationJobsHttpService.GetSubsetNotificationJobs(SubsetRequest);
        }

        /// <summary>
        /// The sequence numbers are fixed literals that Blazor's diffing uses to match output
        /// between renders, so they must stay unique and constant; reordering or reusing them makes
        /// the renderer rebuild frames instead of updating them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // PageTitle sets the browser tab title from its child content.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Λίστα Ομαδικών Αποστολών");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(6, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n    ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-body");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row");

            // Only these two apps get the subsystem filter; for any other HrApp the row holds only
            // the type filter.
            if (_blazorAppOptions.HrApp == HrApp.Prosopiko || _blazorAppOptions.HrApp == HrApp.Organogramma)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "form-group col");
                builder.AddMarkupContent(13, "<label>Υποσύστημα</label>\r\n                    ");
                // Items are Pair<int, string>: Key is the stored value and Value is the displayed
                // text.
                builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(14);
                builder.AddAttribute(15, "Class", "w-100");
                builder.AddAttribute(16, "Data", HrAppPairs);
                builder.AddAttribute(17, "ValueField", "Key");
                builder.AddAttribute(18, "TextField", "Value");
                builder.AddAttribute(19, "Placeholder", "Επιλογή...");
                builder.AddAttribute(20, "Filterable", true);
                builder.AddAttribute(21, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(22, "ClearButton", true);
                // Value, ValueChanged and ValueExpression together form a two-way binding;
                // ValueChanged assigns HrAppsFilter, whose setter starts the filter change.
                builder.AddAttribute(23, "Value", HrAppsFilter);
                builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => HrAppsFilter = value));
                builder.AddAttribute(25, "ValueExpression", (Expression<Func<List<int>>>)(() => HrAppsFilter));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "form-group col");
            builder.AddMarkupContent(28, "<label>Τύπος</label>\r\n                ");
            // Items are NotificationJobDomainType: Id is stored, Description is shown.
            builder.OpenComponent<TelerikMultiSelect<NotificationJobDomainType, int>>(29);
            builder.AddAttribute(30, "Class", "w-100");
            // With AutoClose off, the dropdown stays open after each pick, so several types can be
            // chosen in one visit.
            builder.AddAttribute(31, "AutoClose", false);
            builder.AddAttribute(32, "Data", notificationJobDomainTypes);
            builder.AddAttribute(33, "ValueField", "Id");
            builder.AddAttribute(34, "TextField", "Description");
            builder.AddAttribute(35, "Placeholder", "Επιλογή...");
            builder.AddAttribute(36, "Filterable", true);
            builder.AddAttribute(37, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(38, "ClearButton", true);
            builder.AddAttribute(39, "Value", NotificationJobsDomainTypesFilter);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => NotificationJobsDomainTypesFilter = value));
            builder.AddAttribute(41, "ValueExpression", (Expression<Func<List<int>>>)(() => NotificationJobsDomainTypesFilter));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes, in order, the row, the card-body and the filter card.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n\r\n");

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "card mt-1 mb-0");
            // The header link leads to the list of emails that are not part of any job.
            builder.AddMarkupContent(45, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-mail-bulk mr-1\"></i>ΟΜΑΔΙΚΕΣ ΑΠΟΣΤΟΛΕΣ</h4>\r\n\r\n        <a class=\"btn btn-light btn-sm mb-0\" href=\"/NotificationEmailsList\"><i class=\"fas fa-eye\"></i> EMAIL ΧΩΡΙΣ ΟΜΑΔΙΚΗ ΑΠΟΣΤΟΛΗ\r\n        </a></div>\r\n    ");
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "card-body");

            // The page's own loader follows the inherited IsLoading; the grid's built-in loader is
            // turned off below so that only one shows.
            builder.OpenComponent<EgLoader>(48);
            builder.AddAttribute(49, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(50, "\r\n        ");

            builder.OpenComponent<TelerikGrid<NotificationJobDto>>(51);
            builder.AddAttribute(52, "EnableLoaderContainer", false);
            builder.AddAttribute(53, "Pageable", true);
            builder.AddAttribute(54, "Sortable", true);
            builder.AddAttribute(55, "Resizable", true);
            builder.AddAttribute(56, "PageSize", SelectedPageSize);
            // Because the grid uses OnRead, it asks the inherited ReadItems for data on every page
            // or sort change instead of holding the full list.
            builder.AddAttribute(57, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(58, "GridColumns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(59);
                columnsBuilder.AddAttribute(60, "Field", "Id");
                columnsBuilder.AddAttribute(61, "Width", "60px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(62, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(63);
                columnsBuilder.AddAttribute(64, "Field", "NotificationJobDomainType");
                columnsBuilder.AddAttribute(65, "Title", "Τύπος");
                columnsBuilder.AddAttribute(66, "Width", "150px");
                // The cell shows the Description of the DTO's domain type cast to Enumeration; if
                // the cast yields null, the cell stays empty.
                columnsBuilder.AddAttribute(67, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var job = context as NotificationJobDto;
                    cellBuilder.AddContent(68, ((Enumeration)job.NotificationJobDomainTypeDto)?.Description);
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(69, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(70);
                columnsBuilder.AddAttribute(71, "Field", "Perigrafi");
                columnsBuilder.AddAttribute(72, "Title", "Περιγραφή");
                columnsBuilder.AddAttribute(73, "Width", "350px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(74, "\r\n                ");

                // The Field is set to Id only so the column has a binding; the template shows the
                // job's email count instead, which is why sorting is off. For example, a job with
                // 3 entries in EmailNotifications shows 3.
                columnsBuilder.OpenComponent<GridColumn>(75);
                columnsBuilder.AddAttribute(76, "Field", "Id");
                columnsBuilder.AddAttribute(77, "Title", "Πλήθος Email");
                columnsBuilder.AddAttribute(78, "Width", "150px");
                columnsBuilder.AddAttribute(79, "Sortable", false);
                columnsBuilder.AddAttribute(80, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var job = context as NotificationJobDto;
                    cellBuilder.AddContent(81, job.EmailNotifications.Count);
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(82, "\r\n                ");

                columnsBuilder.OpenComponent<GridColumn>(83);
                columnsBuilder.AddAttribute(84, "Field", "CreationTime");
                columnsBuilder.AddAttribute(85, "Title", "Ημ. Δημιουργίας");
                columnsBuilder.AddAttribute(86, "Width", "150px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(87, "\r\n                ");

                // A locked actions column, also bound to Id only as a placeholder, that stays
                // visible during horizontal scrolling.
                columnsBuilder.OpenComponent<GridColumn>(88);
                columnsBuilder.AddAttribute(89, "Field", "Id");
                columnsBuilder.AddAttribute(90, "Title", "Ενέργειες");
                columnsBuilder.AddAttribute(91, "Width", "50px");
                columnsBuilder.AddAttribute(92, "Sortable", false);
                columnsBuilder.AddAttribute(93, "Locked", true);
                columnsBuilder.AddAttribute(94, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var job = context as NotificationJobDto;
                    cellBuilder.OpenElement(95, "div");
                    cellBuilder.AddAttribute(96, "class", "d-flex justify-content-center");
                    cellBuilder.OpenElement(97, "a");
                    cellBuilder.AddAttribute(98, "class", "btn btn-outline-info btn-sm mb-0");
                    cellBuilder.AddAttribute(99, "title", "Προβολή Emails");
                    // The link carries the job's Id in the route, so job 42 links to
                    // "/NotificationEmailsList/42".
                    cellBuilder.AddAttribute(100, "href", $"/NotificationEmailsList/{job.Id}");
                    cellBuilder.AddMarkupContent(101, "<i class=\"fas fa-eye\"></i>");
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();
            }));
            // Stores the rendered grid instance in the inherited Grid so other code can reach it.
            // Blazor requires a reference capture to come after the component's attributes and
            // before it is closed.
            builder.AddComponentReferenceCapture(102, grid => Grid = (TelerikGrid<NotificationJobDto>)grid);
            builder.CloseComponent();

            // Closes the card-body and then the results card.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
