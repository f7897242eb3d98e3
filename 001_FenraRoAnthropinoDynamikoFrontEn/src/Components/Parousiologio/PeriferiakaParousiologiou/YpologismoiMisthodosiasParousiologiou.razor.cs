/*
 * Shows the Model list in a read-only Telerik grid, built in code through BuildRenderTree rather
 * than from Razor markup. Each row is one Model item. Most cells pick their content from one of
 * two groups of fields: the YpologismosMisthodosias fields when
 * YpologismosMisthodosiasErgazomenosId is set, otherwise the Anadromiko fields when
 * AnadromikoErgazomenosId is set, and nothing when neither is set. Pager options come from
 * PageSizes, and the last column links each row to its own page under
 * /m/ypologismoi-misthodosias/.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio.PeriferiakaParousiologiou
{
    [Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class YpologismoiMisthodosiasParousiologiou : ComponentBase
    {
        /// <summary>
        /// The same list reference is handed to the grid as Data, so the grid pages and sorts over
        /// it. While it is null the component renders nothing at all.
        /// </summary>
        [Parameter]
        public List<KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto> Model { get; set; }

        /// <summary>
        /// Passed to the pager as the choices for rows per page. It is a public field, so a change
        /// to it shows up on the next render.
        /// </summary>
        public List<int?> PageSizes = new List<int?>() { 10, 25, 50, 100, 500 };

        /// <summary>
        /// The sequence numbers are hard-coded literals, fixed for each source position. The diff
        /// algorithm uses them to match frames between renders, so they must not be computed or
        /// reused. Gaps between them, such as the skipped 27, do no harm.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                builder.OpenComponent<TelerikGrid<KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto>>(0);
                builder.AddAttribute(1, "EnableLoaderContainer", false);
                builder.AddAttribute(2, "Resizable", true);
                builder.AddAttribute(3, "Pageable", true);
                builder.AddAttribute(4, "Sortable", true);
                builder.AddAttribute(5, "Reorderable", true);
                builder.AddAttribute(6, "Data", Model);
                // Pager settings go inside the GridSettings fragment. ButtonCount 10 limits how
                // many page-number buttons show at once.
                builder.AddAttribute(7, "GridSettings", (RenderFragment)(settingsBuilder =>
                {
                    settingsBuilder.OpenComponent<GridPagerSettings>(8);
                    settingsBuilder.AddAttribute(9, "InputType", PagerInputType.Buttons);
                    settingsBuilder.AddAttribute(10, "PageSizes", PageSizes);
                    settingsBuilder.AddAttribute(11, "ButtonCount", 10);
                    settingsBuilder.CloseComponent();
                }));
                builder.AddAttribute(12, "GridColumns", (RenderFragment)(columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<GridColumn>(13);
                    columnsBuilder.AddAttribute(14, "Title", "");
                    // A Template draws the cell, so Field only decides what the grid sorts by.
                    // This column and the next three all sort by Id, whatever they display.
                    columnsBuilder.AddAttribute(15, "Field", "Id");
                    columnsBuilder.AddAttribute(16, "Width", "200px");
                    columnsBuilder.AddAttribute(17, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        cellBuilder.OpenElement(18, "div");
                        cellBuilder.AddAttribute(19, "class", "d-flex align-items-center justify-content-center");
                        // The YpologismosMisthodosias id is checked first, so a row that has both
                        // ids is treated as a calculation row. A row with neither id gets an empty
                        // centred div.
                        if (item.YpologismosMisthodosiasErgazomenosId.HasValue)
                        {
                            // The switch has no default, so any state not listed here leaves the
                            // cell empty. SeEpexergasia and SeAnamoni both use fa-clock and differ
                            // only in their Telerik colour class.
                            switch (item.YpologismosMisthodosiasKatastasi)
                            {
                                case KatastasiYpologismouMisthodosias.Neos:
                                    cellBuilder.AddMarkupContent(20, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                                    break;
                                case KatastasiYpologismouMisthodosias.SeEpexergasia:
                                    cellBuilder.AddMarkupContent(21, "<i class=\"fas fa-clock k-color-warning\"></i>");
                                    break;
                                case KatastasiYpologismouMisthodosias.Oloklirothike:
                                    cellBuilder.AddMarkupContent(22, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                                    break;
                                case KatastasiYpologismouMisthodosias.Apetyxe:
                                    cellBuilder.AddMarkupContent(23, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                                    break;
                                case KatastasiYpologismouMisthodosias.Kleidomenos:
                                    cellBuilder.AddMarkupContent(24, "<i class=\"fas fa-lock k-color-dark\"></i>");
                                    break;
                                case KatastasiYpologismouMisthodosias.SeAnamoni:
                                    cellBuilder.AddMarkupContent(25, "<i class=\"fas fa-clock k-color-primary\"></i>");
                                    break;
                            }
                        }
                        else if (item.AnadromikoErgazomenosId.HasValue)
                        {
                            // Rows that have only AnadromikoErgazomenosId get an undo icon in
                            // place of a state icon.
                            cellBuilder.AddMarkupContent(26, "<i class=\"fas fa-undo-alt k-color-success ml-1\"></i>");
                        }
                        cellBuilder.CloseElement();
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(28);
                    columnsBuilder.AddAttribute(29, "Title", "Περιγραφή");
                    columnsBuilder.AddAttribute(30, "Field", "Id");
                    columnsBuilder.AddAttribute(31, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        // Uses the same precedence as the icon column, so the description always
                        // comes from the same group of fields as the icon.
                        if (item.YpologismosMisthodosiasErgazomenosId.HasValue)
                        {
                            cellBuilder.AddContent(32, item.YpologismosMisthodosiasPerigrafi);
                        }
                        else if (item.AnadromikoErgazomenosId.HasValue)
                        {
                            cellBuilder.AddContent(33, item.AnadromikoPerigrafi);
                        }
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(35);
                    columnsBuilder.AddAttribute(36, "Title", "Ημ. Από");
                    columnsBuilder.AddAttribute(37, "Field", "Id");
                    columnsBuilder.AddAttribute(38, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        if (item.YpologismosMisthodosiasErgazomenosId.HasValue)
                        {
                            // The start date is day 1 of the stored year and month. For example,
                            // month 3 of year Y gives 01/03/Y. YpologismosMisthodosiasEtos and
                            // YpologismosMisthodosiasMinas must both have values whenever the id
                            // is set, because .Value throws otherwise. In a custom format, "/" is
                            // replaced by the current culture's date separator.
                            var imerominiaApo = new DateTime(item.YpologismosMisthodosiasEtos.Value, item.YpologismosMisthodosiasMinas.Value, 1);
                            cellBuilder.AddContent(39, imerominiaApo.ToString("dd/MM/yyyy"));
                        }
                        else if (item.AnadromikoErgazomenosId.HasValue)
                        {
                            // Goes to AddContent without the dd/MM/yyyy format, so it shows in
                            // whatever form its own conversion to text produces. It may therefore
                            // look different from the calculation rows above.
                            cellBuilder.AddContent(40, item.AnadromikoImerominiaApo);
                        }
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(42);
                    columnsBuilder.AddAttribute(43, "Title", "Ημ. Εώς");
                    columnsBuilder.AddAttribute(44, "Field", "Id");
                    columnsBuilder.AddAttribute(45, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        if (item.YpologismosMisthodosiasErgazomenosId.HasValue)
                        {
                            // The end date is the last day of the month: the 1st, plus one month,
                            // minus one day. For example, month 2 goes to 01/03 and then 29/02 in
                            // a leap year. Month 12 moves into the next year and comes back to
                            // 31/12.
                            var imerominiaEos = new DateTime(item.YpologismosMisthodosiasEtos.Value, item.YpologismosMisthodosiasMinas.Value, 1)
                                .AddMonths(1)
                                .AddDays(-1);
                            cellBuilder.AddContent(46, imerominiaEos.ToString("dd/MM/yyyy"));
                        }
                        else if (item.AnadromikoErgazomenosId.HasValue)
                        {
                            cellBuilder.AddContent(47, item.AnadromikoImerominiaEos);
                        }
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(49);
                    columnsBuilder.AddAttribute(50, "Title", "Παρουσιολόγιο");
                    columnsBuilder.AddAttribute(51, "Field", "KatastasiParousiologiouErgazomenosId");
                    columnsBuilder.AddAttribute(52, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        // Adds a literal "#" in front of the id, so an id of 57 reads "#57".
                        cellBuilder.AddMarkupContent(53, "#");
                        cellBuilder.AddContent(54, item.KatastasiParousiologiouErgazomenosId);
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(56);
                    columnsBuilder.AddAttribute(57, "Title", "Δεδομένα που έχουν χρησιμοποιηθεί");
                    // This column sorts by YpologismosMisthodosiasEtos, but it displays the
                    // DedomenaPouXrisimopoithikan flags as text.
                    columnsBuilder.AddAttribute(58, "Field", "YpologismosMisthodosiasEtos");
                    columnsBuilder.AddAttribute(59, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        cellBuilder.AddContent(60, EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(item.DedomenaPouXrisimopoithikan));
                    }));
                    columnsBuilder.CloseComponent();

                    columnsBuilder.OpenComponent<GridColumn>(62);
                    columnsBuilder.AddAttribute(63, "Title", "");
                    columnsBuilder.AddAttribute(64, "Field", "YpologismosMisthodosiasId");
                    columnsBuilder.AddAttribute(65, "Width", "100px");
                    columnsBuilder.AddAttribute(66, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var item = context as KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto;
                        // Every row gets this button, whichever group of fields it uses. target
                        // _blank opens the linked page in a new browser tab.
                        cellBuilder.OpenElement(67, "a");
                        cellBuilder.AddAttribute(68, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                        cellBuilder.AddAttribute(69, "target", "_blank");
                        // Interpolating a null YpologismosMisthodosiasId gives an empty string, so
                        // the href would then end in a bare slash.
                        cellBuilder.AddAttribute(70, "href", $"/m/ypologismoi-misthodosias/{item.YpologismosMisthodosiasId}");
                        cellBuilder.AddMarkupContent(71, "<i class=\"fas fa-eye\"></i>");
                        cellBuilder.CloseElement();
                    }));
                    columnsBuilder.CloseComponent();
                }));
                // Closes the grid opened above. Each OpenComponent or OpenElement call must be
                // matched by a Close call in the same builder.
                builder.CloseComponent();
            }
        }
    }
}
