/*
 * Blazor page that runs two server-side data checks, one over employees and one over the org
 * chart, and lists the errors each one returns. Each card's scan button calls its own handler. The
 * handler raises a loading flag, awaits the matching HTTP service, stores the returned
 * Subset<ErrorDto> and copies its TotalLength into the counter shown in the card header.
 * BuildRenderTree then picks, for each card, either a paged, sortable Telerik grid (count above
 * zero) or a no-errors message (count zero). The cards share only the page size, and each handler
 * writes only its own card's list, count and flag.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities
{
    [Layout(typeof(MainLayout))]
    [Route("/Diaxeirisi/DatachecksOrganogramma")]
    public class DataChecksOrganogrammatos : ComponentBase
    {
        /// <summary>
        /// Both services come from dependency injection, and each scan handler uses only its own
        /// one.
        /// </summary>
        [Inject] private ErgazomenosHttpService _ergazomenosHttpService { get; set; }
        [Inject] private OrganogrammaHttpService _organogrammaHttpService { get; set; }

        /// <summary>
        /// Header counters that also decide between grid and no-errors message. Both start at 0, so
        /// each card reports no errors until a scan has run.
        /// </summary>
        public int ErgazomenoiTotalErrors { get; set; }
        public int OrganogrammaTotalErrors { get; set; }
        
        /// <summary>
        /// Loading flags passed to the EgLoader in the matching card body. Each is true only while
        /// its scan call is awaited.
        /// </summary>
        public bool IsLoading_Erg { get; set; }
        public bool IsLoading_Org { get; set; }

        /// <summary>
        /// Results of the last scan for each card, null until the first scan. The grid is only
        /// built once a count is positive, and a count only becomes positive after a scan has
        /// assigned the list.
        /// </summary>
        public Subset<ErrorDto> ErgazomenoiErrorsList { get; set; }
        public Subset<ErrorDto> OrganogrammaErrorsList { get; set; }

        /// <summary>
        /// Page size read by both grids, 10 rows per page unless something sets it.
        /// </summary>
        public int SelectedPageSize { get; set; } = 10;
        
        /// <summary>
        /// Because the handler is wired through EventCallback, Blazor re-renders when the await
        /// first yields. The card therefore receives IsLoading_Erg = true while the request runs,
        /// and renders again with the new list and count when the task completes.
        /// </summary>
        private async Task OnScanErgazomenous()
        {
            IsLoading_Erg = true;

            var ergazomenoiErrorsSubset = await _ergazomenosHttpService.LoadErgazomenosDataStateErrors();
            
            ErgazomenoiErrorsList = ergazomenoiErrorsSubset;
            // The header shows the TotalLength the service reports, not a count of the rows in
            // Data.
            ErgazomenoiTotalErrors = ErgazomenoiErrorsList.TotalLength;
            
            IsLoading_Erg = false;
        }
        
        /// <summary>
        /// Same sequence as OnScanErgazomenous, but for the org chart check, writing only the
        /// Organogramma fields and IsLoading_Org.
        /// </summary>
        private async Task OnScanOrganogramma()
        {
            IsLoading_Org = true;

            var organogrammaErrorsSubset = await _organogrammaHttpService.LoadOrganogrammaDataStateErrors();
            
            OrganogrammaErrorsList = organogrammaErrorsSubset;
            OrganogrammaTotalErrors = OrganogrammaErrorsList.TotalLength;
            
            IsLoading_Org = false;
        }

        /// <summary>
        /// Hand-written render tree. Each sequence number is a fixed literal tied to its source
        /// position so Blazor's diffing can match frames between renders. Numbers must stay unique
        /// within a builder and stay the same when code around them changes; gaps between them are
        /// allowed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Employee errors card
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header text-light py-1 d-flex flex-row");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(6, "<i class=\"fas fa-search mr-1\"></i>Σφάλματα Εργαζομένων (");
            // The count is added as content, not markup, so it renders as text between the literal
            // "(" and ")" fragments.
            builder.AddContent(7, ErgazomenoiTotalErrors);
            builder.AddMarkupContent(8, ")");
            builder.CloseElement();
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-sm btn-outline-light my-auto");
            builder.AddAttribute(12, "type", "button");
            // Binds the click to OnScanErgazomenous with this component as receiver, so this
            // component re-renders around the handler.
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnScanErgazomenous));
            builder.AddMarkupContent(14, " Σάρωση Δέντρου ");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card-body");
            // The loader is always in the tree and only receives the flag; the grid or message
            // below is rendered next to it, not in place of it.
            builder.OpenComponent<EgLoader>(18);
            builder.AddAttribute(19, "IsLoading", IsLoading_Erg);
            builder.CloseComponent();
            // Grid only when the last employee scan reported at least one error.
            if (ErgazomenoiTotalErrors > 0)
            {
                builder.OpenComponent<TelerikGrid<ErrorDto>>(20);
                builder.AddAttribute(21, "Data", ErgazomenoiErrorsList?.Data);
                builder.AddAttribute(22, "Pageable", true);
                builder.AddAttribute(23, "Sortable", true);
                builder.AddAttribute(24, "Resizable", true);
                builder.AddAttribute(25, "PageSize", SelectedPageSize);
                builder.AddAttribute(26, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(27);
                    columns.AddAttribute(28, "Title", "ID Εργαζομένου");
                    columns.AddAttribute(29, "Field", "EntityId");
                    // Custom cell for the EntityId column. The grid passes each row as object, so
                    // it is cast back to ErrorDto before its fields are read.
                    columns.AddAttribute(30, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var error = context as ErrorDto;
                        cell.OpenElement(31, "a");
                        cell.AddAttribute(32, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
                        cell.AddAttribute(33, "title", "Επεξεργασία Εργαζομένου");
                        // Edit link to the employee page, opened in a new tab; for EntityId 42 the
                        // href is /Ergazomenos/42.
                        cell.AddAttribute(34, "href", "/Ergazomenos/" + error.EntityId);
                        cell.AddAttribute(35, "target", "_blank");
                        cell.AddMarkupContent(36, "<i class=\"fas fa-user-edit\"></i>");
                        cell.CloseElement();
                        cell.OpenElement(38, "span");
                        cell.AddMarkupContent(39, "Εργαζομενος με ID ");
                        cell.AddContent(40, error.EntityId);
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(42);
                    columns.AddAttribute(43, "Title", "Σφάλμα");
                    columns.AddAttribute(44, "Field", "Message");
                    columns.CloseComponent();
                }));
                builder.CloseComponent();
            }
            // A separate check rather than an else. With a count of 0, including before any scan,
            // the card shows the no-errors text instead of the grid.
            if (ErgazomenoiTotalErrors == 0)
            {
                builder.AddMarkupContent(45, "<span>Δεν υπάρχουν σφάλματα</span>");
            }
            builder.CloseElement();
            builder.CloseElement();

            // Org chart errors card
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "card");

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "card-header gradient-header text-light py-1 d-flex flex-row");
            builder.OpenElement(51, "h4");
            builder.AddAttribute(52, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(53, "<i class=\"fas fa-search mr-1\"></i>Σφάλματα Οργανογράμματος (");
            builder.AddContent(54, OrganogrammaTotalErrors);
            builder.AddMarkupContent(55, ")");
            builder.CloseElement();
            builder.OpenElement(57, "button");
            builder.AddAttribute(58, "class", "btn btn-sm btn-outline-light my-auto");
            builder.AddAttribute(59, "type", "button");
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnScanOrganogramma));
            builder.AddMarkupContent(61, " Σάρωση Δέντρου ");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "card-body");
            builder.OpenComponent<EgLoader>(65);
            builder.AddAttribute(66, "IsLoading", IsLoading_Org);
            builder.CloseComponent();
            if (OrganogrammaTotalErrors > 0)
            {
                builder.OpenComponent<TelerikGrid<ErrorDto>>(67);
                // Unlike the employee grid, this grid sets EnableLoaderContainer to true.
                builder.AddAttribute(68, "EnableLoaderContainer", true);
                builder.AddAttribute(69, "Data", OrganogrammaErrorsList?.Data);
                builder.AddAttribute(70, "Pageable", true);
                builder.AddAttribute(71, "Sortable", true);
                builder.AddAttribute(72, "Resizable", true);
                builder.AddAttribute(73, "PageSize", SelectedPageSize);
                builder.AddAttribute(74, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(75);
                    columns.AddAttribute(76, "Title", "Οντότητα");
                    columns.AddAttribute(77, "Field", "EntityId");
                    columns.AddAttribute(78, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var error = context as ErrorDto;
                        cell.OpenElement(79, "a");
                        cell.AddAttribute(80, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
                        cell.AddAttribute(81, "title", "Επεξεργασία");
                        // The link target is built from both fields: EntityType X and EntityId 7
                        // give /X/7. Where it leads therefore depends on EntityType matching a
                        // page path.
                        cell.AddAttribute(82, "href", "/" + error.EntityType + "/" + error.EntityId);
                        cell.AddAttribute(83, "target", "_blank");
                        cell.AddMarkupContent(84, "<i class=\"fas fa-edit\"></i>");
                        cell.CloseElement();
                        cell.OpenElement(86, "span");
                        // The visible label is the entity type, then the fixed " με ID " fragment,
                        // then the id.
                        cell.AddContent(87, error.EntityType);
                        cell.AddMarkupContent(88, " με ID ");
                        cell.AddContent(89, error.EntityId);
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(91);
                    columns.AddAttribute(92, "Title", "Σφάλμα");
                    columns.AddAttribute(93, "Field", "Message");
                    columns.CloseComponent();
                }));
                builder.CloseComponent();
            }
            if (OrganogrammaTotalErrors == 0)
            {
                builder.AddMarkupContent(94, "<span>Δεν υπάρχουν σφάλματα</span>");
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
