/*
 * Renders a totals panel for an EAP file record, and only when the model has a positive Id and the
 * sums DTO is set. BuildRenderTree wraps BuildSynolaContent in an EgFieldSet as its Content
 * fragment. BuildSynolaContent chooses between a single column when EapTroposProploromis has a
 * value and a three-column layout otherwise. Every amount row goes through AddSynoloRow, which
 * formats the value as currency.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.JSInterop;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;
    using AnthropinoDynamiko.DomainLogic;
    using AnthropinoDynamiko.Abstractions;
    using AnthropinoDynamiko.FrontEnd.Shared;
    using AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using AnthropinoDynamiko.MisthodosiaApp.DataModel;
    using System.Text.Json;
    using AnthropinoDynamiko.FrontEnd.OrganogrammaApp;

    [Layout(typeof(AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class ArcheioEapSynola : ComponentBase
    {
        [Parameter]
        public EapArcheioDto Model { get; set; }

        [Parameter]
        public ArcheioEapSumsDetailDto ArcheioEapSumsDetailDto { get; set; }

        /// <summary>
        /// Passed explicitly to string.Format, so every amount uses el-GR currency formatting
        /// whatever the thread's current culture is.
        /// </summary>
        System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.GetCultureInfo("el-GR");

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Model is read here without a null check, so it must always be supplied, while a null
            // sums DTO just renders nothing.
            if (Model.Id > 0 && ArcheioEapSumsDetailDto != null)
            {
                builder.OpenComponent<EgFieldSet>(0);
                builder.AddAttribute(1, "Label", "ΣΥΝΟΛΑ");
                builder.AddAttribute(2, "Content", (RenderFragment)BuildSynolaContent);
                builder.CloseComponent();
            }
        }

        private void BuildSynolaContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            // With EapTroposProploromis set, only the Prokatavoles total is shown and every other
            // total is skipped.
            if (Model.EapTroposProploromis.HasValue)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "col d-flex flex-column justify-content-center");
                AddSynoloRow(builder, 4, "Προκαταβολές", ArcheioEapSumsDetailDto.Prokatavoles);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col d-flex flex-column justify-content-center");
                AddSynoloRow(builder, 7, "Αποδοχές", ArcheioEapSumsDetailDto.SynoloApodoxon);
                AddSynoloRow(builder, 8, "Εργοδοτικές", ArcheioEapSumsDetailDto.SynoloErgodotikon);
                builder.CloseElement();

                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "col d-flex flex-column align-items-center justify-content-center");
                AddSynoloRow(builder, 11, "Κρατήσεις", ArcheioEapSumsDetailDto.SynoloKratiseisTameion);
                AddSynoloRow(builder, 12, "Δάνεια", ArcheioEapSumsDetailDto.SynoloDaneia);
                AddSynoloRow(builder, 13, "Φόροι", ArcheioEapSumsDetailDto.SynoloForoi);
                // The derived overall total is the sum of the three rows above it. For example,
                // Foroi 100 + Daneia 50 + KratiseisTameion 30 gives 180, drawn with a top border
                // to set it apart.
                AddSynoloRow(builder, 14, "Σύν. Κρατήσεις",
                    ArcheioEapSumsDetailDto.SynoloForoi + ArcheioEapSumsDetailDto.SynoloDaneia + ArcheioEapSumsDetailDto.SynoloKratiseisTameion,
                    "d-flex mt-1", "border-top: 1px solid #555");
                builder.CloseElement();

                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "col d-flex flex-column align-items-end justify-content-center");
                AddSynoloRow(builder, 17, "Πληρωτέο", ArcheioEapSumsDetailDto.SynoloPliroteon);

                // The split rows appear only when the recipient is not EapParaliptisArcheiou.Eap.
                if (Model.EapParaliptisArcheiou != EapParaliptisArcheiou.Eap)
                {
                    var periodosPliromisId = Model.EapPeriodosPliromisId;

                    // Period id 12 shows one row labelled "Προκαταβολή" and no second row. Id 13
                    // shows "Προκαταβολή" and "Εξόφληση". Any other id shows "Α' 15Ημ." and "B'
                    // 15Ημ.".
                    var labelA15 = periodosPliromisId == 12 || periodosPliromisId == 13 ? "Προκαταβολή" : "Α' 15Ημ.";
                    AddSynoloRow(builder, 18, labelA15, ArcheioEapSumsDetailDto.SumA15);

                    if (periodosPliromisId != 12)
                    {
                        var labelB15 = periodosPliromisId == 13 ? "Εξόφληση" : "B' 15Ημ.";
                        AddSynoloRow(builder, 19, labelB15, ArcheioEapSumsDetailDto.SumB15);
                    }
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// OpenRegion uses the caller's sequence and gives the inner sequence numbers 0–11 their
        /// own scope. This lets the helper be called many times in one parent without the diff
        /// seeing clashing sequence numbers.
        /// </summary>
        private void AddSynoloRow(RenderTreeBuilder builder, int sequence, string label, object amount, string rowClass = "d-flex", string rowStyle = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", rowClass);
            // The style attribute is emitted only when a style is passed, so default rows carry
            // none.
            if (rowStyle != null)
            {
                builder.AddAttribute(2, "style", rowStyle);
            }
            builder.OpenElement(3, "b");
            builder.AddAttribute(4, "class", "text-uppercase");
            builder.AddAttribute(5, "style", "width:120px;");
            builder.AddContent(6, label);
            builder.CloseElement();
            builder.AddMarkupContent(7, "<b>:</b>");
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "ml-1 text-right");
            builder.AddAttribute(10, "style", "width:120px;");
            builder.AddContent(11, string.Format(cultureInfo, "{0:C}", amount));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
