/*
 * Shows a debtor's movements in a Telerik grid and lets the user open a print preview for them.
 * The whole render tree is built in code: the grid is bound to the KiniseisOfeileth parameter, and
 * four money columns get Sum aggregates and bold total footers. Clicking the print button runs
 * OnPrint, which fills InitialPrintFilters from OfeilethsId and sets IsPrintModalOpen.
 * BuildRenderTree reads both to render a PrintPreview. Its ClosePrint callback clears the flag,
 * which removes the preview again.
 */
using System.Collections.Generic;
using FenraRo.Core;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra
{
    [Layout(typeof(MainLayout))]
    public class KiniseisOfeileti : ComponentBase
    {
        /// <summary>
        /// The grid binds straight to this list as the parent supplies it, and sorts it in place of
        /// paging, so every row shows at once.
        /// </summary>
        [Parameter]
        public List<KinisiOfeilethDto> KiniseisOfeileth { get; set; }

        [Inject]
        private OfeiletesHttpService OfeiletesHttpSrv { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private IToaster ToasterSrv { get; set; }

        [Parameter]
        public EventCallback<bool> CloseModal { get; set; }

        private KiniseisOfeilethPdfRequest KiniseisOfeilethPdfRequest { get; set; }

        private int? SelectedKinisiId { get; set; }

        /// <summary>
        /// OnPrint reads this when the button is clicked, so the print filter uses the value
        /// current at that moment, not the one at first render.
        /// </summary>
        [Parameter]
        public long OfeilethsId { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals in separate ranges (grid 0–7, button 10–14, preview
        /// 20–25), so the diff can match each part across renders whether or not the preview block
        /// is emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikGrid<KinisiOfeilethDto>>(0);
            builder.AddComponentParameter(1, "Data", KiniseisOfeileth);
            builder.AddComponentParameter(2, "Sortable", true);
            builder.AddComponentParameter(3, "Pageable", false);
            builder.AddComponentParameter(4, "Groupable", false);
            // Each footer reads context.Sum, and the grid only fills that for fields with a
            // matching Sum aggregate declared here.
            builder.AddComponentParameter(5, "GridAggregates", (RenderFragment)RenderAggregates);
            builder.AddComponentParameter(6, "GridColumns", (RenderFragment)RenderColumns);
            builder.AddComponentParameter(7, "NoDataTemplate", (RenderFragment)(noData =>
            {
                noData.AddMarkupContent(0, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
            }));
            builder.CloseComponent();

            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-primary btn-sm mb-0 mr-1");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrint));
            builder.AddMarkupContent(14, "<i class=\"fa-solid fa-print fa-fw\"></i> Εκτύπωση\r\n");
            builder.CloseElement();

            // The preview is only in the tree while the flag is set, so each opening creates a
            // fresh PrintPreview that starts from the current InitialPrintFilters.
            if (IsPrintModalOpen)
            {
                builder.OpenComponent<PrintPreview>(20);
                builder.AddComponentParameter(21, "PrintHttpService", OfeiletesHttpSrv);
                builder.AddComponentParameter(22, "TyposEggrafouId", TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi);
                builder.AddComponentParameter(23, "InitialFilters", InitialPrintFilters);
                builder.AddComponentParameter(24, "HasFilters", true);
                // The bool the preview passes back is ignored, and any close just hides the
                // preview.
                builder.AddComponentParameter(25, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
                {
                    IsPrintModalOpen = false;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// These four field names must match the columns given SumFooter in RenderColumns, or those
        /// footers have no total to show.
        /// </summary>
        private static void RenderAggregates(RenderTreeBuilder builder)
        {
            AddSumAggregate(builder, "PosoXreosis");
            AddSumAggregate(builder, "PosoPistosis");
            AddSumAggregate(builder, "Ypolipo");
            AddSumAggregate(builder, "Prosafksiseis");
        }

        private static void AddSumAggregate(RenderTreeBuilder builder, string field)
        {
            builder.OpenComponent<GridAggregate>(0);
            builder.AddComponentParameter(1, "Field", field);
            builder.AddComponentParameter(2, "Aggregate", GridAggregateType.Sum);
            builder.CloseComponent();
        }

        private static void RenderColumns(RenderTreeBuilder builder)
        {
            AddColumn(builder, "Α/Α", "IncrementId", "60px", ColumnTextAlign.Right);
            AddColumn(builder, "Είδος", "XreosPistos", "140px");
            AddColumn(builder, "Στοιχεία Α' Βεβ.", "StoixeiaProtisBebaiosis", "140px");
            AddColumn(builder, "Περιγραφή", "Perigrafi", "350px");
            AddColumn(builder, "Α/Α Απόδ.", "AAXreosPistos", "100px", ColumnTextAlign.Right);
            // The cell is left empty when the date is null, and a set date shows as two-digit day,
            // two-digit month and four-digit year.
            AddColumn(builder, "Ημερομηνία", "HmerominiaXreosisPistosis", "120px", ColumnTextAlign.Center,
                template: context => cell =>
                {
                    // Assumes the grid hands each row in as a KinisiOfeilethDto, the grid's item
                    // type.
                    var c = context as KinisiOfeilethDto;
                    if (c.HmerominiaXreosisPistosis.HasValue)
                    {
                        cell.AddContent(0, c.HmerominiaXreosisPistosis.Value.ToString("dd/MM/yyyy"));
                    }
                });
            // Cells use C2, a currency format with two decimals in the current culture, while the
            // footer prints the raw Sum with " €" after it. So a total of 1234.5 shows
            // unformatted, not as a currency string.
            AddColumn(builder, "Χρέωση", "PosoXreosis", "140px", ColumnTextAlign.Right, "{0:C2}", footerTemplate: SumFooter);
            AddColumn(builder, "Πίστωση", "PosoPistosis", "140px", ColumnTextAlign.Right, "{0:C2}", footerTemplate: SumFooter);
            AddColumn(builder, "Υπόλοιπο", "Ypolipo", "140px", ColumnTextAlign.Right, "{0:C2}", footerTemplate: SumFooter);
            AddColumn(builder, "Προσαυξήσεις", "Prosafksiseis", "140px", ColumnTextAlign.Right, "{0:C2}", footerTemplate: SumFooter);
        }

        /// <summary>
        /// Optional settings are only passed when given, so the grid's defaults apply otherwise.
        /// Each setting keeps its own sequence number, so skipped ones just leave gaps.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder builder, string title, string field, string width,
            ColumnTextAlign? textAlign = null, string displayFormat = null,
            RenderFragment<object> template = null, RenderFragment<FooterTemplateContext> footerTemplate = null)
        {
            builder.OpenComponent<GridColumn>(0);
            builder.AddComponentParameter(1, "Title", title);
            builder.AddComponentParameter(2, "Field", field);
            if (textAlign.HasValue)
            {
                builder.AddComponentParameter(3, "TextAlign", textAlign);
            }
            builder.AddComponentParameter(4, "Width", width);
            if (displayFormat != null)
            {
                builder.AddComponentParameter(5, "DisplayFormat", displayFormat);
            }
            if (template != null)
            {
                builder.AddComponentParameter(6, "Template", template);
            }
            if (footerTemplate != null)
            {
                builder.AddComponentParameter(7, "FooterTemplate", footerTemplate);
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a right-aligned bold total from the aggregate Sum for the column it is attached
        /// to.
        /// </summary>
        private static RenderFragment SumFooter(FooterTemplateContext context) => footer =>
        {
            footer.OpenElement(0, "div");
            footer.AddAttribute(1, "class", "text-right");
            footer.OpenElement(2, "strong");
            footer.AddContent(3, context.Sum);
            footer.AddMarkupContent(4, " €");
            footer.CloseElement();
            footer.CloseElement();
        };

        /// <summary>
        /// Each click builds a new criteria object and replaces any earlier filters with only the
        /// debtor id.
        /// </summary>
        private void OnPrint()
        {
            var c = new Core.Abstractions.FilterCriteria.OfeiletesCriteria();
            c.OfeilethsId.Value = OfeilethsId;
            InitialPrintFilters = [c.OfeilethsId];

            IsPrintModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Set by OnPrint and cleared by the preview's ClosePrint callback. BuildRenderTree checks
        /// it to decide whether to render the preview.
        /// </summary>
        private bool IsPrintModalOpen { get; set; }

        /// <summary>
        /// Starts empty and is only filled by OnPrint before the preview is shown.
        /// </summary>
        private List<FilterCriteriaDto> InitialPrintFilters { get; set; } = [];

        private bool IsLoading { get; set; }
    }
}
