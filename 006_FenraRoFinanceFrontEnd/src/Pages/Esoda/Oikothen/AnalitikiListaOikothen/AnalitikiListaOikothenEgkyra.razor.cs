/*
 * Shows the rows supplied by the parent in a Telerik grid, with paging on, sorting and grouping
 * off, and a bold message when there are no rows. Each data column is built through one helper
 * that wraps it in its own render region. Date columns use a shared template that writes nullable
 * dates as day/month/year. A locked last column holds one edit button per row, which sends that
 * row's OikothenID back to the parent through ShowOikothen. The component keeps no state of its
 * own and renders whatever list it is given.
 */
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using System.Collections.Generic;
using System;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen.AnalitikiListaOikothen
{
    [Layout(typeof(MainLayout))]
    public partial class AnalitikiListaOikothenEgkyra : ComponentBase
    {
        /// <summary>
        /// Bound directly as the grid's Data; the component neither copies nor filters it.
        /// </summary>
        [Parameter] public List<EgkyraOikothenDetailStatsDto> SelectedEgkyraDetailStats { get; set; }
        /// <summary>
        /// Receives the OikothenID of the row whose button was clicked; if the parent binds no
        /// handler, invoking it does nothing.
        /// </summary>
        [Parameter] public EventCallback<int> ShowOikothen { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikGrid<EgkyraOikothenDetailStatsDto>>(0);
            builder.AddAttribute(1, "Data", SelectedEgkyraDetailStats);
            builder.AddAttribute(2, "Pageable", true);
            builder.AddAttribute(3, "Sortable", false);
            builder.AddAttribute(4, "Groupable", false);
            // Passed as a fragment, so the grid calls BuildColumns itself whenever it renders its
            // columns.
            builder.AddAttribute(5, "GridColumns", (RenderFragment)BuildColumns);
            builder.AddAttribute(6, "NoDataTemplate", (RenderFragment)(b => b.AddMarkupContent(0, "<strong>Δεν υπάρχουν εγγραφές.</strong>")));
            builder.CloseComponent();
        }

        private void BuildColumns(RenderTreeBuilder builder)
        {
            // The numbers 0–11 become region sequences, and numbering restarts at 0 inside each
            // region, so the fixed inner numbers in AddColumn never clash between columns.
            AddColumn(builder, 0, "Έτος", "Etos", "80px", null);
            AddColumn(builder, 1, "Σειρά", "Seira", "80px", null);
            AddColumn(builder, 2, "Α/Α", "AA", "80px", ColumnTextAlign.Right);
            // The template replaces the grid's default cell text for this column, which would
            // otherwise show the raw DateTime value.
            AddColumn(builder, 3, "Ημ. Έκδοσης", "HmerominiaEkdosis", "120px", ColumnTextAlign.Center,
                DateTemplate(x => x.HmerominiaEkdosis));
            // C2 formats the amount as currency with two decimals, using the current culture's
            // symbol and separators.
            AddColumn(builder, 4, "Ποσό", "PosoOikothen", "140px", ColumnTextAlign.Right, displayFormat: "{0:C2}");
            AddColumn(builder, 5, "Περιγραφή", "Perigrafi", "350px", null);
            AddColumn(builder, 6, "Απόδ. Είσπρ.", "ApodeixhAA", "140px", ColumnTextAlign.Right);
            AddColumn(builder, 7, "Ημ. Έκδ. Αποδ.", "ApodeixhHmEkdosis", "140px", ColumnTextAlign.Center,
                DateTemplate(x => x.ApodeixhHmEkdosis));
            AddColumn(builder, 8, "Τριπλ. Βεβ.", "TriplotipoAA", "140px", ColumnTextAlign.Right);
            AddColumn(builder, 9, "Ημ. Έκδ. Τριπλ.", "TriplotipoHmEkdosis", "140px", ColumnTextAlign.Center,
                DateTemplate(x => x.TriplotipoHmEkdosis));
            AddColumn(builder, 10, "Γραμμ. Είσπρ.", "GrammatioAA", "140px", ColumnTextAlign.Right);
            AddColumn(builder, 11, "Ημ. Έκδ. Γραμμ.", "GrammatioHmEkdosis", "140px", ColumnTextAlign.Center,
                DateTemplate(x => x.GrammatioHmEkdosis));

            // Continues at 12 after the regions 0–11, so sequence numbers at this level keep
            // rising.
            builder.OpenComponent<GridColumn>(12);
            builder.AddAttribute(13, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            builder.AddAttribute(14, "Width", "60px");
            builder.AddAttribute(15, "Locked", true);
            builder.AddAttribute(16, "Template", (RenderFragment<object>)(item => b =>
            {
                var oikothen = item as EgkyraOikothenDetailStatsDto;
                b.OpenElement(0, "button");
                b.AddAttribute(1, "class", "btn btn-sm btn-primary m-0");
                b.AddAttribute(2, "type", "button");
                // The lambda captures this row's oikothen, so each button reports its own ID
                // rather than the last row's.
                b.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowOikothen.InvokeAsync(oikothen.OikothenID)));
                b.AddMarkupContent(4, "<i class=\"fa-solid fa-pen-to-square fa-fw\"></i>");
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        private static void AddColumn(RenderTreeBuilder builder, int sequence, string title, string field, string width,
            ColumnTextAlign? textAlign, RenderFragment<object> template = null, string displayFormat = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Title", title);
            builder.AddAttribute(2, "Field", field);
            builder.AddAttribute(3, "Width", width);
            // Optional attributes are added only when supplied, leaving Telerik's defaults in
            // place otherwise; each keeps a fixed sequence number even when others are skipped.
            if (textAlign.HasValue)
            {
                builder.AddAttribute(4, "TextAlign", textAlign);
            }
            if (displayFormat != null)
            {
                builder.AddAttribute(5, "DisplayFormat", displayFormat);
            }
            if (template != null)
            {
                builder.AddAttribute(6, "Template", template);
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Every date column shares this template and differs only in which property the selector
        /// reads.
        /// </summary>
        private static RenderFragment<object> DateTemplate(Func<EgkyraOikothenDetailStatsDto, DateTime?> selector)
        {
            return item => b =>
            {
                var value = selector(item as EgkyraOikothenDetailStatsDto);
                // A null date writes nothing, so the cell stays blank.
                if (value.HasValue)
                {
                    // In this format string "/" is the culture's date separator, so some cultures
                    // show a different character.
                    b.AddContent(0, value.Value.ToString("dd/MM/yyyy"));
                }
            };
        }
    }
}
