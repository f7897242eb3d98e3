/*
 * A routed page that requires authorization and lists XrimatikosKatalogosEggrafhListDto rows; it
 * can be reached at two paths. It sets the document title and hands the list work to EgListViewer.
 * The viewer receives the HTTP service, selection mode, add-button flag, create callback and
 * current selection from this component or its BaseEntityComponentList base. It reports selection
 * changes back through SelectedItemsChanged. A reference capture stores the viewer in ListViewer,
 * and the SinolikoPoso column's footer reads that viewer's Subset.Aggregates to show the total
 * amount.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using System;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi
{
    /// <summary>
    /// Both routes render the same page, and neither of them carries a route parameter.
    /// </summary>
    [Route("/esoda/xrimatikoikatalogoieggrafes")]
    [Route("/esoda/xrimatikoikatalogoieggrafes/search")]
    [Authorize]
    [Layout(typeof(FrontEnd.Shared.Layouts.MainLayout))]
    public class XrimatikoiKatalogoiEggrafesList : BaseEntityComponentList<XrimatikosKatalogosEggrafhListDto>
    {
        /// <summary>
        /// Forwarded unchanged to the viewer as GridSelectionMode. When no value is supplied it
        /// keeps the enum's default value.
        /// </summary>
        [Parameter] public GridSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Defaults to true and is passed to the viewer as ShowAddButton, so the add button shows
        /// unless a parent sets this to false.
        /// </summary>
        [Parameter]
        public bool SnowAddButton { get; set; } = true;

        [Inject]
        public XrimatikoiKatalogoiEggrafesHttpService XrimatikiKatalogoiEggrafesHttpSrv { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sets the browser document title through the Title component of the Head extensions.
            builder.OpenComponent<Microsoft.AspNetCore.Components.Web.Extensions.Head.Title>(0);
            builder.AddComponentParameter(1, "Value", "Χρηματικοί Κατάλογοι Εγγραφές - Οικονομική");
            builder.CloseComponent();

            // Sequence numbers are fixed literals so that Blazor can match each source position
            // across renders when it diffs. The column fragment and the footer continue the same
            // count.
            builder.OpenComponent<EgListViewer<XrimatikosKatalogosEggrafhListDto>>(2);
            builder.AddComponentParameter(3, "Title", "Χρηματικοί Κατάλογοι");
            builder.AddComponentParameter(4, "GridId", "XrimatikosKatalogosEggrafhListDto");
            builder.AddComponentParameter(5, "ViewId", "XrimatikosKatalogosEggrafhListDto");
            builder.AddComponentParameter(6, "HttpService", XrimatikiKatalogoiEggrafesHttpSrv);
            builder.AddComponentParameter(7, "GridSelectionMode", SelectionMode);
            builder.AddComponentParameter(8, "ShowAddButton", SnowAddButton);
            // The OpenCreateModal method group is wrapped in a Func<bool, Task> delegate, so the
            // viewer can call it with a bool argument and await the result.
            builder.AddComponentParameter(9, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
            // SelectedItems and SelectedItemsChanged form a two-way binding. The viewer receives
            // the current selection, and the callback below stores each new selection back into
            // SelectedItems.
            builder.AddComponentParameter(10, "SelectedItems", SelectedItems);
            // Creating the callback with this as its receiver ties the handler to this component
            // rather than to the viewer that raises it.
            builder.AddComponentParameter(11, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<XrimatikosKatalogosEggrafhListDto>>(this, value =>
            {
                SelectedItems = value;
            }));
            // Each column binds Field to a property of the list DTO, fixes its width at 150px and
            // uses Title as its header text.
            builder.AddComponentParameter(12, "GridColumnsFragment", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<GridColumn>(13);
                columnsBuilder.AddComponentParameter(14, "Width", "150px");
                columnsBuilder.AddComponentParameter(15, "Field", "AAXrisis");
                columnsBuilder.AddComponentParameter(16, "Title", "ΑΑ Χρήσης");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(17);
                columnsBuilder.AddComponentParameter(18, "Width", "150px");
                columnsBuilder.AddComponentParameter(19, "Field", "AnagnoristikoKatalogou");
                columnsBuilder.AddComponentParameter(20, "Title", "Αναγν. Κατ.");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(21);
                columnsBuilder.AddComponentParameter(22, "Width", "150px");
                columnsBuilder.AddComponentParameter(23, "Field", "OfeilethsEponymia");
                columnsBuilder.AddComponentParameter(24, "Title", "Επωνυμία");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(25);
                columnsBuilder.AddComponentParameter(26, "Width", "150px");
                columnsBuilder.AddComponentParameter(27, "Field", "ComputedAfm");
                columnsBuilder.AddComponentParameter(28, "Title", "ΑΦΜ");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(29);
                columnsBuilder.AddComponentParameter(30, "Width", "150px");
                columnsBuilder.AddComponentParameter(31, "Field", "Ka");
                columnsBuilder.AddComponentParameter(32, "Title", "K.A.");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(33);
                columnsBuilder.AddComponentParameter(34, "Width", "150px");
                columnsBuilder.AddComponentParameter(35, "Field", "PerigrafiKatalogou");
                columnsBuilder.AddComponentParameter(36, "Title", "Περιγρ. Κατ.");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(37);
                columnsBuilder.AddComponentParameter(38, "Width", "150px");
                columnsBuilder.AddComponentParameter(39, "Field", "TriplotipoStoixeia");
                columnsBuilder.AddComponentParameter(40, "Title", "Τριπλ. Βεβ.");
                // For rows whose TriplotipoId has no value, the cell stays empty. Otherwise it
                // shows TriplotipoStoixeia inside a span.
                columnsBuilder.AddComponentParameter(41, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var item = (context as XrimatikosKatalogosEggrafhListDto);
                    if (item.TriplotipoId.HasValue)
                    {
                        templateBuilder.OpenElement(42, "span");
                        templateBuilder.AddContent(43, item.TriplotipoStoixeia);
                        templateBuilder.CloseElement();
                    }
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(44);
                columnsBuilder.AddComponentParameter(45, "Width", "150px");
                columnsBuilder.AddComponentParameter(46, "Field", "XrisiProtisBebaiosis");
                columnsBuilder.AddComponentParameter(47, "Title", "Χρήση Α' Βεβ.'");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(48);
                columnsBuilder.AddComponentParameter(49, "Width", "150px");
                columnsBuilder.AddComponentParameter(50, "Field", "SinolikoPoso");
                columnsBuilder.AddComponentParameter(51, "Title", "Συνολικό Ποσό");
                // The cast gives the value the nullable ColumnTextAlign type, and it right-aligns
                // the amount cells.
                columnsBuilder.AddComponentParameter(52, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
                columnsBuilder.AddComponentParameter(53, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var item = (context as XrimatikosKatalogosEggrafhListDto);
                    // The cell text comes from the ToCurrency extension in Shared.Extentions
                    // rather than from the raw SinolikoPoso value.
                    templateBuilder.AddContent(54, item.SinolikoPoso.ToCurrency());
                }));
                // The footer shows the aggregate the viewer already holds for SinolikoPoso as a
                // ready-made string; no sum is computed here. It stays empty when Subset or its
                // Aggregates is null, or when no entry has the SinolikoPoso key.
                columnsBuilder.AddComponentParameter(55, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => footerBuilder =>
                {
                    footerBuilder.OpenElement(56, "div");
                    footerBuilder.AddAttribute(57, "class", "grid-footer");
                    // The empty string is the fallback, so the grid-footer div is written on every
                    // render even when there is nothing to show in it.
                    var sum = string.Empty;
                    if (ListViewer.Subset != null && ListViewer.Subset.Aggregates != null)
                    {
                        // Any checks for the key first, so First below cannot throw. If there are
                        // duplicate keys, only the first matching entry is used.
                        if (ListViewer.Subset.Aggregates.Any(x => x.Key == "SinolikoPoso"))
                        {
                            sum = ListViewer.Subset.Aggregates.First(x => x.Key == "SinolikoPoso").Value;
                        }
                    }
                    footerBuilder.AddContent(58, sum);
                    footerBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(59);
                columnsBuilder.AddComponentParameter(60, "Width", "150px");
                columnsBuilder.AddComponentParameter(61, "Field", "PerioxiName");
                columnsBuilder.AddComponentParameter(62, "Title", "Περιοχή");
                columnsBuilder.CloseComponent();
            }));
            // This capture is what sets ListViewer when the viewer is rendered. The footer
            // template above reads Subset through that reference.
            builder.AddComponentReferenceCapture(63, value =>
            {
                ListViewer = (EgListViewer<XrimatikosKatalogosEggrafhListDto>)value;
            });
            builder.CloseComponent();
        }
    }
}
