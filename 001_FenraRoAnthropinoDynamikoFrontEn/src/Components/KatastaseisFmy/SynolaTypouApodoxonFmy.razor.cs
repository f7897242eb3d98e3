/*
 * Renders payroll totals as Blazor markup from the parameter list SynolaTyponApodoxon, one
 * EgFieldSet per list entry plus a final EgFieldSet holding the column sums. Each fieldset holds a
 * two-column Bootstrap row: Mikta, Kathara, Kratiseis and Foros sit on the left, and
 * EidikiEisfora, Chartosimo and OgaChartosimou sit on the right. Every amount is formatted as
 * currency under the el-GR culture. The seven Synolo properties are recomputed from the list on
 * every read, and BuildRenderTree reads them only after it has checked the list for null.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy
{
    /// <summary>
    /// The router's RouteView applies this layout type only when the component is rendered as a
    /// routed page; nested use ignores it.
    /// </summary>
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class SynolaTypouApodoxonFmy : ComponentBase
    {
        /// <summary>
        /// Each total makes a fresh LINQ pass over the list, so one render walks the list seven
        /// times. An empty list sums to 0, a null list makes Sum throw ArgumentNullException, and a
        /// decimal total beyond decimal.MaxValue throws OverflowException.
        /// </summary>
        public decimal SynoloMikta => SynolaTyponApodoxon.Sum(x => x.Mikta);
        public decimal SynoloKathara => SynolaTyponApodoxon.Sum(x => x.Kathara);
        public decimal SynoloKratiseis => SynolaTyponApodoxon.Sum(x => x.Kratiseis);
        public decimal SynoloForos => SynolaTyponApodoxon.Sum(x => x.Foros);
        public decimal SynoloEidikiEisfora => SynolaTyponApodoxon.Sum(x => x.EidikiEisfora);
        public decimal SynoloChartosimo => SynolaTyponApodoxon.Sum(x => x.Chartosimo);
        /// <summary>
        /// For entries with OgaChartosimou 1.20 and 0.80 this yields 2.00. The value is not cached,
        /// so an entry added to the same list shows up on the next read.
        /// </summary>
        public decimal SynoloOgaChartosimou => SynolaTyponApodoxon.Sum(x => x.OgaChartosimou);

        /// <summary>
        /// The integer first arguments are Blazor sequence numbers. They identify a position in
        /// this method, so the diff can match frames between renders. They must stay fixed literals
        /// that rise in code order and must not be computed at run time.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // GetCultureInfo returns a cached read-only culture, so calling it on every render
            // creates no new instance. With the "{0:C}" format below, 1234.5m renders as text like
            // "1.234,50 €".
            var euroCulture = CultureInfo.GetCultureInfo("el-GR");

            // Without this guard a null list passed by the parent would throw in the foreach. The
            // property's default is an empty list, so null arrives only when the parent explicitly
            // binds null.
            if (SynolaTyponApodoxon != null)
            {
                // Each iteration reuses sequence numbers 0 to 70. Blazor therefore matches the
                // fieldsets of successive renders by their position in the list, not by entry
                // identity.
                foreach (var item in SynolaTyponApodoxon)
                {
                    // Every OpenComponent must be balanced by the CloseComponent at the end of the
                    // iteration before the next fieldset opens.
                    __builder.OpenComponent<FrontEnd.Shared.Controls.EgFieldSet>(0);
                    // The entry's own description becomes the fieldset caption, so entries with
                    // equal descriptions show identical captions.
                    __builder.AddAttribute(1, "Label", item.TyposApodoxonFmyPerigrafi);
                    // The lambda captures the loop variable item and euroCulture. Since C# 5,
                    // foreach gives each iteration its own item, so every fragment shows its own
                    // entry even though it runs later, when EgFieldSet renders Content.
                    __builder.AddAttribute(2, "Content", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                        // Element nesting here is row, then column, then a d-flex line, then the
                        // value span. The CloseElement calls below must unwind in exactly that
                        // order, or the frame tree is malformed.
                        __builder2.OpenElement(3, "div");
                        __builder2.AddAttribute(4, "class", "row");
                        __builder2.OpenElement(5, "div");
                        __builder2.AddAttribute(6, "class", "col d-flex flex-column justify-content-center");
                        __builder2.OpenElement(7, "div");
                        __builder2.AddAttribute(8, "class", "d-flex");
                        // AddMarkupContent inserts its string as raw HTML without encoding, which
                        // is acceptable only because these labels are fixed literals. The 140px
                        // width lines up labels across all fieldsets.
                        __builder2.AddMarkupContent(9, "<b class=\"text-uppercase\" style=\"width:140px;\">Μικτά</b>\r\n                            ");
                        __builder2.AddMarkupContent(10, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(11, "span");
                        __builder2.AddAttribute(12, "class", "ml-1 text-right");
                        __builder2.AddAttribute(13, "style", "width:140px;");
                        // AddContent writes the formatted amount as text, which is HTML-encoded.
                        // Negative amounts follow el-GR's negative currency pattern.
                        __builder2.AddContent(14, string.Format(euroCulture ,"{0:C}", item.Mikta));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // This whitespace-only markup keeps the spacing between the inline d-flex
                        // blocks, mirroring the markup's line breaks.
                        __builder2.AddMarkupContent(15, "\r\n                        ");
                        __builder2.OpenElement(16, "div");
                        __builder2.AddAttribute(17, "class", "d-flex");
                        __builder2.AddMarkupContent(18, "<b class=\"text-uppercase\" style=\"width:140px;\">Καθαρά</b>\r\n                            ");
                        __builder2.AddMarkupContent(19, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(20, "span");
                        __builder2.AddAttribute(21, "class", "ml-1 text-right");
                        __builder2.AddAttribute(22, "style", "width:140px;");
                        __builder2.AddContent(23, string.Format(euroCulture ,"{0:C}", item.Kathara));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(24, "\r\n                        ");
                        __builder2.OpenElement(25, "div");
                        __builder2.AddAttribute(26, "class", "d-flex");
                        __builder2.AddMarkupContent(27, "<b class=\"text-uppercase\" style=\"width:140px;\">Κρατήσεις</b>\r\n                            ");
                        __builder2.AddMarkupContent(28, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(29, "span");
                        __builder2.AddAttribute(30, "class", "ml-1 text-right");
                        __builder2.AddAttribute(31, "style", "width:140px;");
                        __builder2.AddContent(32, string.Format(euroCulture ,"{0:C}", item.Kratiseis));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(33, "\r\n                        ");
                        __builder2.OpenElement(34, "div");
                        __builder2.AddAttribute(35, "class", "d-flex");
                        __builder2.AddMarkupContent(36, "<b class=\"text-uppercase\" style=\"width:140px;\">Φόρος</b>\r\n                            ");
                        __builder2.AddMarkupContent(37, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(38, "span");
                        __builder2.AddAttribute(39, "class", "ml-1 text-right");
                        __builder2.AddAttribute(40, "style", "width:140px;");
                        __builder2.AddContent(41, string.Format(euroCulture ,"{0:C}", item.Foros));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // This third CloseElement ends the left column. Its first four amount
                        // lines are the only ones placed there.
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(42, "\r\n                    ");
                        // align-items-center centres the right column's three lines horizontally,
                        // unlike the left column, which keeps them left-aligned.
                        __builder2.OpenElement(43, "div");
                        __builder2.AddAttribute(44, "class", "col d-flex flex-column align-items-center justify-content-center");
                        __builder2.OpenElement(45, "div");
                        __builder2.AddAttribute(46, "class", "d-flex");
                        __builder2.AddMarkupContent(47, "<b class=\"text-uppercase\" style=\"width:140px;\">Ειδική Εισφορά</b>\r\n                            ");
                        __builder2.AddMarkupContent(48, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(49, "span");
                        __builder2.AddAttribute(50, "class", "ml-1 text-right");
                        __builder2.AddAttribute(51, "style", "width:140px;");
                        __builder2.AddContent(52, string.Format(euroCulture ,"{0:C}", item.EidikiEisfora));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(53, "\r\n                        ");
                        __builder2.OpenElement(54, "div");
                        __builder2.AddAttribute(55, "class", "d-flex");
                        __builder2.AddMarkupContent(56, "<b class=\"text-uppercase\" style=\"width:140px;\">Χαρτόσημο</b>\r\n                            ");
                        __builder2.AddMarkupContent(57, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(58, "span");
                        __builder2.AddAttribute(59, "class", "ml-1 text-right");
                        __builder2.AddAttribute(60, "style", "width:140px;");
                        __builder2.AddContent(61, string.Format(euroCulture ,"{0:C}", item.Chartosimo));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(62, "\r\n                        ");
                        __builder2.OpenElement(63, "div");
                        __builder2.AddAttribute(64, "class", "d-flex");
                        __builder2.AddMarkupContent(65, "<b class=\"text-uppercase\" style=\"width:140px;\">ΟΓΑ Χαρτόσημο</b>\r\n                            ");
                        __builder2.AddMarkupContent(66, "<b>:</b>\r\n                            ");
                        __builder2.OpenElement(67, "span");
                        __builder2.AddAttribute(68, "class", "ml-1 text-right");
                        __builder2.AddAttribute(69, "style", "width:140px;");
                        __builder2.AddContent(70, string.Format(euroCulture ,"{0:C}", item.OgaChartosimou));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // The first close ends the right column, and the second ends the row, so
                        // the fragment returns with no open element.
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }));
                    // CloseComponent is called after AddAttribute supplies Label and Content,
                    // because component attributes can only be added while the component frame is
                    // open.
                    __builder.CloseComponent();
                }
            }

            // Because of this check the totals fieldset appears even for an empty list, showing
            // zero in every line. It also keeps the Synolo getters from running on a null list.
            if (SynolaTyponApodoxon != null)
            {
                // Sequence numbers resume at 71, past the loop's range, so the totals fieldset is
                // never confused with a per-entry fieldset during diffing.
                __builder.OpenComponent<FrontEnd.Shared.Controls.EgFieldSet>(71);
                __builder.AddAttribute(72, "Label", "Σύνολα");
                // This fragment has the same layout as the per-entry one but reads the Synolo
                // properties. Each getter runs when the fragment renders, not when this attribute
                // is added.
                __builder.AddAttribute(73, "Content", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(74, "div");
                    __builder2.AddAttribute(75, "class", "row");
                    __builder2.OpenElement(76, "div");
                    __builder2.AddAttribute(77, "class", "col d-flex flex-column justify-content-center");
                    __builder2.OpenElement(78, "div");
                    __builder2.AddAttribute(79, "class", "d-flex");
                    __builder2.AddMarkupContent(80, "<b class=\"text-uppercase\" style=\"width:140px;\">Μικτά</b>\r\n                        ");
                    __builder2.AddMarkupContent(81, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(82, "span");
                    __builder2.AddAttribute(83, "class", "ml-1 text-right");
                    __builder2.AddAttribute(84, "style", "width:140px;");
                    // For entries with Mikta 1000 and 250.5 this shows 1250.50 in el-GR currency
                    // form.
                    __builder2.AddContent(85, string.Format(euroCulture,"{0:C}", SynoloMikta));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(86, "\r\n                    ");
                    __builder2.OpenElement(87, "div");
                    __builder2.AddAttribute(88, "class", "d-flex");
                    __builder2.AddMarkupContent(89, "<b class=\"text-uppercase\" style=\"width:140px;\">Καθαρά</b>\r\n                            ");
                    __builder2.AddMarkupContent(90, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(91, "span");
                    __builder2.AddAttribute(92, "class", "ml-1 text-right");
                    __builder2.AddAttribute(93, "style", "width:140px;");
                    __builder2.AddContent(94, string.Format(euroCulture,"{0:C}", SynoloKathara));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(95, "\r\n                    ");
                    __builder2.OpenElement(96, "div");
                    __builder2.AddAttribute(97, "class", "d-flex");
                    __builder2.AddMarkupContent(98, "<b class=\"text-uppercase\" style=\"width:140px;\">Κρατήσεις</b>\r\n                            ");
                    __builder2.AddMarkupContent(99, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(100, "span");
                    __builder2.AddAttribute(101, "class", "ml-1 text-right");
                    __builder2.AddAttribute(102, "style", "width:140px;");
                    __builder2.AddContent(103, string.Format(euroCulture,"{0:C}", SynoloKratiseis));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(104, "\r\n                    ");
                    __builder2.OpenElement(105, "div");
                    __builder2.AddAttribute(106, "class", "d-flex");
                    __builder2.AddMarkupContent(107, "<b class=\"text-uppercase\" style=\"width:140px;\">Φόρος</b>\r\n                            ");
                    __builder2.AddMarkupContent(108, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(109, "span");
                    __builder2.AddAttribute(110, "class", "ml-1 text-right");
                    __builder2.AddAttribute(111, "style", "width:140px;");
                    __builder2.AddContent(112, string.Format(euroCulture,"{0:C}", SynoloForos));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    // This closes the left totals column. The right column follows with the three
                    // remaining sums.
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(113, "\r\n                ");
                    __builder2.OpenElement(114, "div");
                    __builder2.AddAttribute(115, "class", "col d-flex flex-column align-items-center justify-content-center");
                    __builder2.OpenElement(116, "div");
                    __builder2.AddAttribute(117, "class", "d-flex");
                    __builder2.AddMarkupContent(118, "<b class=\"text-uppercase\" style=\"width:140px;\">Ειδική Εισφορά</b>\r\n                            ");
                    __builder2.AddMarkupContent(119, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(120, "span");
                    __builder2.AddAttribute(121, "class", "ml-1 text-right");
                    __builder2.AddAttribute(122, "style", "width:140px;");
                    __builder2.AddContent(123, string.Format(euroCulture,"{0:C}", SynoloEidikiEisfora));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(124, "\r\n                    ");
                    __builder2.OpenElement(125, "div");
                    __builder2.AddAttribute(126, "class", "d-flex");
                    __builder2.AddMarkupContent(127, "<b class=\"text-uppercase\" style=\"width:140px;\">Χαρτόσημο</b>\r\n                            ");
                    __builder2.AddMarkupContent(128, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(129, "span");
                    __builder2.AddAttribute(130, "class", "ml-1 text-right");
                    __builder2.AddAttribute(131, "style", "width:140px;");
                    __builder2.AddContent(132, string.Format(euroCulture,"{0:C}", SynoloChartosimo));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(133, "\r\n                    ");
                    __builder2.OpenElement(134, "div");
                    __builder2.AddAttribute(135, "class", "d-flex");
                    __builder2.AddMarkupContent(136, "<b class=\"text-uppercase\" style=\"width:140px;\">ΟΓΑ Χαρτόσημο</b>\r\n                            ");
                    __builder2.AddMarkupContent(137, "<b>:</b>\r\n                        ");
                    __builder2.OpenElement(138, "span");
                    __builder2.AddAttribute(139, "class", "ml-1 text-right");
                    __builder2.AddAttribute(140, "style", "width:140px;");
                    __builder2.AddContent(141, string.Format(euroCulture,"{0:C}", SynoloOgaChartosimou));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    // These two closes end the right column and the row, mirroring the per-entry
                    // fragment.
                    __builder2.CloseElement();
                }));
                // Closing here completes the tree for this render. No other markup is emitted
                // after the totals.
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// The parent supplies this list. Blazor assigns a new reference on each parameter set, and
        /// the component re-renders after that, so the totals always match the latest list.
        /// </summary>
        [Parameter]
        public List<SynolaTypouApodoxonFmyDto> SynolaTyponApodoxon { get; set; } = new();
    }
}
