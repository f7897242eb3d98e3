/*
 * Renders a read-only comparison table in which each entry of Items is one column and each row
 * shows one field, grouped under section headings that span several rows. BuildRenderTree builds
 * the markup by hand and hands the many currency rows to AddCurrencyCells, so each such row walks
 * Items once and emits one formatted cell per entry. The first row's checkboxes choose a single
 * entry through OnPaeiDaykChanged, which rewrites every entry's flag, re-renders and raises
 * OnSaveItemsClicked. The last row's buttons pass an entry's Id to OnDeleteItemClicked. Every row
 * enumerates the same Items list, so all rows share one column order.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

    /// <summary>
    /// The component's markup is produced entirely in code; the parent supplies Items and handles
    /// the two callbacks.
    /// </summary>
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class DaykSygkrisiStoixeion : ComponentBase
    {
        /// <summary>
        /// Each entry becomes one column. The list must be set before rendering, because every row
        /// loop enumerates it and a null list throws. An empty list renders only the header cells.
        /// </summary>
        [Parameter] public List<DaykErgazomenosEggrafiDto> Items { get; set; }

        /// <summary>
        /// Raised with no arguments after the checkbox selection changes; saving is left to the
        /// parent.
        /// </summary>
        [Parameter] public EventCallback OnSaveItemsClicked { get; set; }

        /// <summary>
        /// Receives the Id of the entry whose delete button was clicked.
        /// </summary>
        [Parameter] public EventCallback<int> OnDeleteItemClicked { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The Greek culture drives the currency formatting done in AddCurrencyCells.
            var culture = CultureInfo.GetCultureInfo("el-GR");

            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-bordered");
            builder.AddAttribute(2, "style", "width:100%");
            builder.OpenElement(3, "tbody");

            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th></th>\r\n            ");
            builder.AddMarkupContent(6, "<th>ΠΑΕΙ ΔΑΥΚ</th>");
            // Each foreach iteration captures its own item, so every change handler passes the Id
            // of its own column rather than the last one.
            foreach (var item in Items)
            {
                builder.OpenElement(7, "td");
                builder.OpenElement(8, "input");
                builder.AddAttribute(9, "type", "checkbox");
                // A checked box is also disabled, so the chosen entry cannot be unchecked
                // directly; the selection only moves when another entry is checked.
                builder.AddAttribute(10, "disabled", item.PaeiDayk);
                builder.AddAttribute(11, "checked", item.PaeiDayk);
                builder.AddAttribute(12, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => OnPaeiDaykChanged(item.Id)));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(13, "\r\n        ");

            builder.OpenElement(14, "tr");
            builder.AddMarkupContent(15, "<th></th>\r\n            ");
            builder.AddMarkupContent(16, "<th>ΠΗΓΗ</th>");
            foreach (var item in Items)
            {
                builder.OpenElement(17, "td");
                builder.AddContent(18, EnumHelper.GetDescription(item.Pigi));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n        ");

            builder.OpenElement(20, "tr");
            // The group label spans two rows, which is why the next row starts with one header
            // cell instead of two.
            builder.AddMarkupContent(21, "<th rowspan=\"2\">ΚΥΡΙΑ ΣΥΝΤΑΞΗ</th>\r\n            ");
            builder.AddMarkupContent(22, "<th>ΑΠΟΔΟΧΕΣ</th>");
            // Each call uses two sequence numbers, one for the cell and one for its content:
            // starting at 23 it takes 23 and 24, so the next literal is 25.
            AddCurrencyCells(builder, 23, culture, item => item.KiriaSintaxiApodoxes);
            builder.CloseElement();
            builder.AddMarkupContent(25, "\r\n            ");

            builder.OpenElement(26, "tr");
            builder.AddMarkupContent(27, "<th>ΕΙΣΦΟΡΕΣ</th>");
            AddCurrencyCells(builder, 28, culture, item => item.KiriaSintaxiPosoEisforon);
            builder.CloseElement();
            builder.AddMarkupContent(30, "\r\n        ");

            builder.OpenElement(31, "tr");
            builder.AddMarkupContent(32, "<th rowspan=\"2\">ΜΤΠΥ</th>\r\n            ");
            builder.AddMarkupContent(33, "<th>ΑΠΟΔΟΧΕΣ</th>");
            AddCurrencyCells(builder, 34, culture, item => item.MtpyApodoxes);
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n        ");

            builder.OpenElement(37, "tr");
            builder.AddMarkupContent(38, "<th>ΕΙΣΦΟΡΕΣ</th>");
            AddCurrencyCells(builder, 39, culture, item => item.MtpyPosoEisforon);
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n        ");

            builder.OpenElement(42, "tr");
            // Spans three rows, covering this row and the two contribution rows below it.
            builder.AddMarkupContent(43, "<th rowspan=\"3\">ΕΠΙΚΟΥΡΙΚΗ ΣΥΝΤΑΞΗ</th>\r\n            ");
            builder.AddMarkupContent(44, "<th>ΑΠΟΔΟΧΕΣ</th>");
            AddCurrencyCells(builder, 45, culture, item => item.EpikourikiApodoxes);
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n        ");

            builder.OpenElement(48, "tr");
            builder.AddMarkupContent(49, "<th>ΕΙΣΦΟΡΕΣ</th>");
            AddCurrencyCells(builder, 50, culture, item => item.EpikourikiPosoEisforonTaktikon);
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n        ");

            builder.OpenElement(53, "tr");
            builder.AddMarkupContent(54, "<th>ΕΙΣΦΟΡΕΣ ΠΡΟΣΘΕΤΩΝ ΑΜΟΙΒΩΝ</th>");
            AddCurrencyCells(builder, 55, culture, item => item.EpikourikiPosoEisforonProsthetonApodoxon);
            builder.CloseElement();
            builder.AddMarkupContent(57, "\r\n        ");

            builder.OpenElement(58, "tr");
            builder.AddMarkupContent(59, "<th rowspan=\"2\">ΠΡΟΝΟΙΑ</th>\r\n            ");
            builder.AddMarkupContent(60, "<th>ΑΠΟΔΟΧΕΣ</th>");
            AddCurrencyCells(builder, 61, culture, item => item.PronoiaApodoxes);
            builder.CloseElement();
            builder.AddMarkupContent(63, "\r\n        ");

            builder.OpenElement(64, "tr");
            builder.AddMarkupContent(65, "<th>ΕΙΣΦΟΡΕΣ</th>");
            AddCurrencyCells(builder, 66, culture, item => item.EfapaxPosoEisforon);
            builder.CloseElement();
            builder.AddMarkupContent(68, "\r\n        ");

            builder.OpenElement(69, "tr");
            // Spans three rows; the third is the insurance-days row, which therefore has only a
            // single header cell.
            builder.AddMarkupContent(70, "<th rowspan=\"3\">ΛΟΙΠΑ</th>\r\n            ");
            builder.AddMarkupContent(71, "<th>ΒΑΣΙΚΟΣ ΜΙΣΘΟΣ</th>");
            AddCurrencyCells(builder, 72, culture, item => item.VasikosMisthos);
            builder.CloseElement();
            builder.AddMarkupContent(74, "\r\n        ");

            builder.OpenElement(75, "tr");
            builder.AddMarkupContent(76, "<th>ΕΧΥ</th>");
            AddCurrencyCells(builder, 77, culture, item => item.Xronoepidoma);
            builder.CloseElement();
            builder.AddMarkupContent(79, "\r\n        ");

            builder.OpenElement(80, "tr");
            builder.AddMarkupContent(81, "<th>ΗΜΕΡΕΣ ΑΣΦΑΛΙΣΗΣ</th>");
            foreach (var item in Items)
            {
                builder.OpenElement(82, "td");
                // Days are added as raw values, with no currency or culture formatting.
                builder.AddContent(83, item.ImeresAsfalisis);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(84, "\r\n        ");

            builder.OpenElement(85, "tr");
            builder.AddMarkupContent(86, "<th></th>\r\n            ");
            builder.AddMarkupContent(87, "<th>ΣΦΑΛΜΑΤΑ</th>");
            foreach (var item in Items)
            {
                builder.OpenElement(88, "td");
                builder.AddContent(89, item.Sfalmata);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(90, "\r\n        ");

            builder.OpenElement(91, "tr");
            // Two empty header cells keep this button row aligned with the value columns.
            builder.AddMarkupContent(92, "<th></th>\r\n            <th></th>");
            foreach (var item in Items)
            {
                builder.OpenElement(93, "td");
                // Only unselected entries get a delete button, so the entry with PaeiDayk set
                // cannot be deleted from this table.
                if (!item.PaeiDayk)
                {
                    builder.OpenElement(94, "button");
                    builder.AddAttribute(95, "class", "btn btn-primary btn-danger mb-0");
                    builder.AddAttribute(96, "type", "button");
                    builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDeleteItemClicked.InvokeAsync(item.Id)));
                    builder.AddMarkupContent(98, "\r\n                            Διαγραφή\r\n                        ");
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // Closes tbody and then table, matching the two elements opened at the top.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one td per entry in Items order, and valueSelector picks the field to show. The C
        /// format applies the culture's currency symbol and separators to numeric values. A null
        /// value formats as an empty string, which gives an empty cell.
        /// </summary>
        private void AddCurrencyCells(RenderTreeBuilder builder, int sequence, IFormatProvider culture, Func<DaykErgazomenosEggrafiDto, object> valueSelector)
        {
            foreach (var item in Items)
            {
                builder.OpenElement(sequence, "td");
                builder.AddContent(sequence + 1, string.Format(culture, "{0:C}", valueSelector(item)));
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Makes the selection exclusive: every entry whose Id equals daykEggrafiId gets PaeiDayk
        /// true and all others get false, so with unique Ids exactly one entry stays selected. For
        /// Ids 5, 7 and 9 and a click on 7, the flags become false, true and false.
        /// </summary>
        private void OnPaeiDaykChanged(int daykEggrafiId)
        {
            Items.ForEach(item =>
            {
                item.PaeiDayk = item.Id == daykEggrafiId;
            });
            // Queues a re-render so the checkboxes and delete buttons show the new flags. The save
            // callback is then invoked and its returned task is not awaited.
            StateHasChanged();
            OnSaveItemsClicked.InvokeAsync();
        }

        /// <summary>
        /// Https://stackoverflow.com/a/67817844
        /// </summary>
        public void PubStateHasChanged() => StateHasChanged();
    }
