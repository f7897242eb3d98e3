/*
 * Builds an authorized, routed list page by writing its render tree by hand. The page sets the
 * document title and renders an `EgListViewer` over `XrimatikosKatalogosListDto`. The viewer
 * receives the injected HTTP service, the filter, add-button and selection parameters, and a
 * fragment of Telerik grid columns built by `BuildGridColumns`. Selection flows back through a
 * callback into `SelectedItems`, and a reference capture stores the viewer in `ListViewer`.
 * `AggregateFooter` later reads `ListViewer.Subset` to show column totals, so it depends on that
 * capture having run before the grid renders its footers.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web.Extensions.Head;
using System.Collections.Generic;
using System.Linq;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi
{
    [Authorize]
    [Layout(typeof(MainLayout))]
    [Route("/esoda/xrimatikoikatalogoi")]
    [Route("/esoda/xrimatikoikatalogoi/search")]
    public class XrimatikoiKatalogoiList : BaseEntityComponentList<XrimatikosKatalogosListDto>
    {
        /// <summary>
        /// Starts as an empty list, so the viewer gets a non-null list unless a caller passes null
        /// explicitly.
        /// </summary>
        [Parameter] public List<FilterCriteriaDto> PreDefinedFilterCriteria { get; set; } = new();
        /// <summary>
        /// Forwarded to the viewer as "ShowAddButton" and defaults to true; the property name is
        /// kept as it stands because parent components bind to it.
        /// </summary>
        [Parameter] public bool SnowAddButton { get; set; } = true;
        /// <summary>
        /// Left unset, this is the enum's default value, and it is forwarded as
        /// "GridSelectionMode".
        /// </summary>
        [Parameter] public GridSelectionMode SelectionMode { get; set; }
        [Parameter] public string CardHeaderTitle { get; set; }
        /// <summary>
        /// Injected and handed to the viewer as its "HttpService"; this page never calls it
        /// directly.
        /// </summary>
        [Inject] public XrimatikiKatalogoiHttpService XrimatikiKatalogoiHttpSrv { get; set; }

        /// <summary>
        /// Sequence numbers 0–15 are fixed literals, so Blazor's diffing can match each frame
        /// across renders; they must stay constant and increasing if frames are added.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Title>(0);
            builder.AddComponentParameter(1, "value", "Χρηματικοί Κατάλογοι - Οικονομική");
            builder.CloseComponent();

            builder.OpenComponent<EgListViewer<XrimatikosKatalogosListDto>>(2);
            builder.AddComponentParameter(3, "Title", "Χρηματικοί Κατάλογοι");
            builder.AddComponentParameter(4, "GridId", "XrimatikoiKatalogoiList");
            builder.AddComponentParameter(5, "ViewId", "XrimatikoiKatalogoiList");
            builder.AddComponentParameter(6, "HttpService", XrimatikiKatalogoiHttpSrv);
            builder.AddComponentParameter(7, "PreDefinedFilterCriteria", PreDefinedFilterCriteria);
            builder.AddComponentParameter(8, "ShowAddButton", SnowAddButton);
            builder.AddComponentParameter(9, "CardHeaderTitle", CardHeaderTitle);
            builder.AddComponentParameter(10, "GridSelectionMode", SelectionMode);
            // Wraps the inherited `OpenCreateModal` method in a new delegate on every render, so
            // the viewer can trigger it.
            builder.AddComponentParameter(11, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
            builder.AddComponentParameter(12, "SelectedItems", SelectedItems);
            // Together with `SelectedItems` at sequence 12, this forms a two-way binding. The
            // callback stores the viewer's selection, and because the receiver is `this`, the page
            // re-renders and passes the new value back down.
            builder.AddComponentParameter(13, "SelectedItemsChanged",
                EventCallback.Factory.Create<IEnumerable<XrimatikosKatalogosListDto>>(this, (IEnumerable<XrimatikosKatalogosListDto> value) => { SelectedItems = value; }));
            // The method group is cast to `RenderFragment`, so the columns are rebuilt each time
            // the viewer renders that fragment.
            builder.AddAttribute(14, "GridColumnsFragment", (RenderFragment)BuildGridColumns);
            // Runs when the child instance is created and keeps `ListViewer` pointing at it.
            // `AggregateFooter` dereferences `ListViewer`, so footers only work once this capture
            // has happened.
            builder.AddComponentReferenceCapture(15, value => ListViewer = (EgListViewer<XrimatikosKatalogosListDto>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Columns use sequence blocks of ten (0, 10, 20 …), so each column's frames stay distinct.
        /// Each inline template starts its own sequence at 0 because it is a separate builder.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(0);
            columns.AddComponentParameter(1, "Width", "100px");
            columns.AddComponentParameter(2, "Field", "IsBebaiomeno");
            columns.AddComponentParameter(3, "Title", "Βεβ.");
            columns.AddComponentParameter(4, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            // "Id" repeats the Field name and is set only on some columns.
            columns.AddComponentParameter(5, "Id", "IsBebaiomeno");
            // The grid passes each row as `object`. The template casts it to the DTO and shows the
            // boolean through `EgTrueOrFalse` instead of as raw text.
            columns.AddAttribute(6, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.OpenComponent<EgTrueOrFalse>(0);
                cell.AddComponentParameter(1, "Value", (context as XrimatikosKatalogosListDto).IsBebaiomeno);
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(10);
            columns.AddComponentParameter(11, "Width", "150px");
            columns.AddComponentParameter(12, "Field", "AAXrisis");
            columns.AddComponentParameter(13, "Title", "ΑΑ Χρήσης");
            columns.AddComponentParameter(14, "Id", "AAXrisis");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(20);
            columns.AddComponentParameter(21, "Width", "100px");
            columns.AddComponentParameter(22, "Field", "AnagnoristikoKatalogou");
            columns.AddComponentParameter(23, "Title", "ΑΑ Χ/Κ");
            columns.AddComponentParameter(24, "Id", "AnagnoristikoKatalogou");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(30);
            columns.AddComponentParameter(31, "Width", "100px");
            columns.AddComponentParameter(32, "Field", "KA");
            columns.AddComponentParameter(33, "Title", "ΚΑ");
            // Shows `KA` as the cell text and puts `PerigrafiKA` in the span's `title` attribute,
            // so the description appears only on hover.
            columns.AddAttribute(34, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as XrimatikosKatalogosListDto;
                cell.OpenElement(0, "span");
                cell.AddAttribute(1, "title", item.PerigrafiKA);
                cell.AddContent(2, item.KA);
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(40);
            columns.AddComponentParameter(41, "Width", "250px");
            columns.AddComponentParameter(42, "Field", "PerigrafiKatalogou");
            columns.AddComponentParameter(43, "Title", "Περ. Χ/Κ");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(50);
            columns.AddComponentParameter(51, "Width", "100px");
            columns.AddComponentParameter(52, "Field", "SinolikoPoso");
            columns.AddComponentParameter(53, "Title", "Ποσό");
            columns.AddComponentParameter(54, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            // Only the display is formatted with `ToCurrency`; the column still binds to the raw
            // decimal through "Field".
            columns.AddAttribute(55, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.AddContent(0, DecimalExtensions.ToCurrency((context as XrimatikosKatalogosListDto).SinolikoPoso));
            }));
            // Each money column gets its own footer fragment keyed by its field name, so the name
            // must match the aggregate key the data source returns.
            columns.AddAttribute(56, "FooterTemplate", AggregateFooter("SinolikoPoso"));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(60);
            columns.AddComponentParameter(61, "Width", "100px");
            columns.AddComponentParameter(62, "Field", "Ypoloipo");
            columns.AddComponentParameter(63, "Title", "Υπόλοιπο");
            columns.AddComponentParameter(64, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(65, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.AddContent(0, DecimalExtensions.ToCurrency((context as XrimatikosKatalogosListDto).Ypoloipo));
            }));
            columns.AddAttribute(66, "FooterTemplate", AggregateFooter("Ypoloipo"));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(70);
            columns.AddComponentParameter(71, "Width", "200px");
            columns.AddComponentParameter(72, "Field", "StoixeiaABebaiosis");
            columns.AddComponentParameter(73, "Title", "Στοιχεία Α'Βεβ.");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(80);
            columns.AddComponentParameter(81, "Width", "100px");
            columns.AddComponentParameter(82, "Field", "TriplotipoSeiraAA");
            columns.AddComponentParameter(83, "Title", "Τριπ. Σειρά/ΑΑ");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(90);
            columns.AddComponentParameter(91, "Width", "100px");
            columns.AddComponentParameter(92, "Field", "SinolikoPosoProsBebaiosi");
            columns.AddComponentParameter(93, "Title", "Ποσό προς Βεβ.");
            columns.AddComponentParameter(94, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(95, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.AddContent(0, DecimalExtensions.ToCurrency((context as XrimatikosKatalogosListDto).SinolikoPosoProsBebaiosi));
            }));
            columns.AddAttribute(96, "FooterTemplate", AggregateFooter("SinolikoPosoProsBebaiosi"));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(100);
            columns.AddComponentParameter(101, "Width", "200px");
            columns.AddComponentParameter(102, "Field", "HmerominiaKataxorisis");
            columns.AddComponentParameter(103, "Title", "Ημ/νία Κατ.");
            columns.AddComponentParameter(104, "Id", "HmerominiaKataxorisis");
            columns.AddAttribute(105, "Template", (RenderFragment<object>)(context => cell =>
            {
                // A null date becomes `DateTime.MinValue` through `GetValueOrDefault`, so the cell
                // shows that minimum date rather than staying blank. The "/" in the format is
                // replaced by the current culture's date separator.
                string date = (context as XrimatikosKatalogosListDto).HmerominiaKataxorisis.GetValueOrDefault().ToString("dd/MM/yyyy");
                cell.AddContent(0, date);
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(110);
            columns.AddComponentParameter(111, "Width", "200px");
            columns.AddComponentParameter(112, "Field", "Perioxi");
            columns.AddComponentParameter(113, "Title", "Περιοχή");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(120);
            columns.AddComponentParameter(121, "Width", "200px");
            columns.AddComponentParameter(122, "Field", "Diaxeirisi");
            columns.AddComponentParameter(123, "Title", "Διαχείριση");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(130);
            columns.AddComponentParameter(131, "Width", "100px");
            columns.AddComponentParameter(132, "Field", "DiathesimosGiaEispraxi");
            columns.AddComponentParameter(133, "Title", "Διαθ.");
            columns.AddComponentParameter(134, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            columns.AddAttribute(135, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.OpenComponent<EgTrueOrFalse>(0);
                cell.AddComponentParameter(1, "Value", (context as XrimatikosKatalogosListDto).DiathesimosGiaEispraxi);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }

        /// <summary>
        /// Returns a fragment factory. The footer context is ignored, and the total is read from
        /// the viewer's current `Subset` each time the footer renders. For example, an aggregate
        /// with key "Ypoloipo" and value "1250.5" is parsed to a decimal and passed through
        /// `ToCurrency`.
        /// </summary>
        private RenderFragment<FooterTemplateContext> AggregateFooter(string field) => context => footer =>
        {
            footer.OpenElement(0, "div");
            footer.AddAttribute(1, "class", "grid-footer");
            string total = string.Empty;
            // If there is no subset yet or no aggregates, `total` stays empty and the footer
            // renders an empty div.
            if (ListViewer.Subset != null && ListViewer.Subset.Aggregates != null)
            {
                // `Any` runs before `First`, so a missing key leaves the footer blank instead of
                // making `First` throw.
                if (ListViewer.Subset.Aggregates.Any(x => x.Key == field))
                {
                    // `decimal.Parse` uses the current culture and throws if the aggregate string
                    // is not a number in that culture.
                    total = DecimalExtensions.ToCurrency(decimal.Parse(ListViewer.Subset.Aggregates.First(x => x.Key == field).Value));
                }
            }
            // The content is added even when empty, so the footer div and its `grid-footer` class
            // are always present.
            footer.AddContent(2, total);
            footer.CloseElement();
        };
    }
}
