/*
 * Renders the cells and toolbar of a grid that lists employees in payroll calculations. Each
 * public template fragment takes the row as an object, casts it to a list DTO, and writes markup:
 * status icons, a navigation link, date ranges and payment-file details. The static selector
 * methods read ids and amounts from a row. RenderGridToolbarCommands chooses its buttons from
 * IsExcelExportEnabled and Mode, and wires them to handlers on this component. The remove-all item
 * only sets a flag that opens a confirmation modal.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable
        where T : YpologismosMisthodosiasErgazomenosListDto
    {
        /// <summary>
        /// Defaults to visible when the parent passes no value.
        /// </summary>
        [Parameter] public bool IsDeleteVisible { get; set; } = true;

        /// <summary>
        /// Starts true, so the component begins in the organogram-filter setup state until
        /// something clears it.
        /// </summary>
        public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();

        /// <summary>
        /// Starts as an empty list rather than null, so code can enumerate the selection before the
        /// user picks any rows.
        /// </summary>
        public IEnumerable<T> SelectedErgazomenoi { get; set; } = new List<T>();
    }

    public partial class YMErgazomenoiList<T>
    {
        #region Data Grid

        #region Data Grid - Templates/Columns

        /// <summary>
        /// The context must be a YpologismosMisthodosiasErgazomenosListDto or a derived type; the
        /// `as` cast yields null for any other type. The sequence numbers passed to the builder are
        /// fixed constants so that Blazor's diff can match each call between renders.
        /// </summary>
        public RenderFragment<object> DataGridTemplateColumnEidosFragment = context => builder =>
        {
            var eidosYpologismou = context as YpologismosMisthodosiasErgazomenosListDto;

            builder.OpenElement(279, "div");
            builder.AddAttribute(280, "class", "d-flex align-items-center justify-content-center");
            // Shows one status icon for each of the three handled states. Any other value leaves
            // the centred div with no status icon.
            switch (eidosYpologismou.KatastasiYpologismouErgazomenou)
            {
                case KatastasiYpologismouErgazomenou.DenEcheiYpologistei:
                    builder.AddMarkupContent(281, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                    break;
                case KatastasiYpologismouErgazomenou.EcheiYpologistei:
                    builder.AddMarkupContent(282, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                    break;
                case KatastasiYpologismouErgazomenou.EcheiSfalma:
                    builder.AddMarkupContent(283, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                    break;
            }

            // A row linked to a retroactive employee record gets an extra undo icon after the
            // status icon.
            if (eidosYpologismou.AnadromikoErgazomenosId.HasValue)
            {
                builder.AddMarkupContent(284, "<i class=\"fas fa-undo-alt k-color-success ml-1\"></i>");
            }

            // The envelope icon appears after the other icons when the payment receipt email has
            // been sent.
            if (eidosYpologismou.IsEmailApodeixisPliromisSent)
            {
                builder.AddMarkupContent(285, "<i class=\"far fa-envelope k-color-success ml-1\"></i>");
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Same layout as the status column above, but it reads
        /// AnadromikoErgazomenosYpologismosListDto rows. This state enum has a fourth case, locked,
        /// shown with a dark lock icon.
        /// </summary>
        public RenderFragment<object> DataGridArnadromikosTemplateColumnEidosFragment = context => builder =>
        {
            var aa = context as AnadromikoErgazomenosYpologismosListDto;

            builder.OpenElement(294, "div");
            builder.AddAttribute(295, "class", "d-flex align-items-center justify-content-center");
            switch (aa.Katastasi)
            {
                case KatastasiYpologismouArnadromikonErgazomenou.DenEcheiYpologistei:
                    builder.AddMarkupContent(296, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                    break;
                case KatastasiYpologismouArnadromikonErgazomenou.EcheiYpologistei:
                    builder.AddMarkupContent(297, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                    break;
                case KatastasiYpologismouArnadromikonErgazomenou.EcheiSfalma:
                    builder.AddMarkupContent(298, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                    break;
                case KatastasiYpologismouArnadromikonErgazomenou.Kleidomeno:
                    builder.AddMarkupContent(299, "<i class=\"fas fa-lock k-color-dark\"></i>");
                    break;
            }

            if (aa.IsEmailApodeixisPliromisSent)
            {
                builder.AddMarkupContent(300, "<i class=\"far fa-envelope k-color-success ml-1\"></i>");
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Renders an ErgazomenosNavigation in payroll mode for the row's employee. The link text
        /// is surname, first name and father's name in parentheses, for example "A B (C)".
        /// </summary>
        public RenderFragment<object> DataGridTemplateColumnCommandStatesFragment = context => builder =>
        {
            var aa = context as YpologismosMisthodosiasErgazomenosListDto;

            builder.OpenComponent<ErgazomenosNavigation>(313);
            builder.AddAttribute(314, "IsMisthodosia", true);
            builder.AddAttribute(315, "ErgazomenosId", (int?)aa.ErgazomenosId);
            builder.AddAttribute(316, "Text", $"{aa.Eponimo} {aa.Onoma} ({aa.OnomaPatros})");
            builder.CloseComponent();
        };

        public RenderFragment<object> DataGridTemplateColumnKatigoriaFragment = context => builder =>
        {
            var aa = context as YpologismosMisthodosiasErgazomenosListDto;

            // A missing education category renders an empty string. A set category renders its
            // enum description text, not the raw enum name.
            builder.AddContent(330, aa.KatigoriaEkpaidefsis.HasValue ? EnumHelper.GetDescription(aa.KatigoriaEkpaidefsis.Value) : "");
        };

        /// <summary>
        /// Maps the six payroll calculation states to icons. The two clock icons differ only in
        /// colour: warning for archived, primary for archived with payroll recall.
        /// </summary>
        public RenderFragment<object> DataGridTemplateColumnKatastasiFragment = context => builder =>
        {
            var aa = context as YpologismosMisthodosiasErgazomenosListDto;

            builder.OpenElement(357, "div");
            builder.AddAttribute(358, "class", "d-flex align-items-center justify-content-center");
            switch (aa.KatastasiYpologismouMisthodosias)
            {
                case KatastasiYpologismouMisthodosias.Neos:
                    builder.AddMarkupContent(359, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Arxeiothetithike:
                    builder.AddMarkupContent(360, "<i class=\"fas fa-clock k-color-warning\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Oloklirothike:
                    builder.AddMarkupContent(361, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Sfalma:
                    builder.AddMarkupContent(362, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Kleidomenos:
                    builder.AddMarkupContent(363, "<i class=\"fas fa-lock k-color-dark\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.YpologismosArxeiothetithikeAnakliMisthodosias:
                    builder.AddMarkupContent(364, "<i class=\"fas fa-clock k-color-primary\"></i>");
                    break;
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Stacks two lines. The first is month name and year, for example "&lt;month name&gt;
        /// 2023". The second is the period, for example "01/03/2023 - 31/03/2023".
        /// </summary>
        public RenderFragment<object> DataGridTemplateColumnYpologismosMisthodosiasFragment = context => builder =>
        {
            var aa = context as YpologismosMisthodosiasErgazomenosListDto;

            builder.OpenElement(378, "div");
            builder.AddAttribute(379, "class", "d-flex flex-column");
            builder.OpenElement(380, "span");
            builder.AddContent(381, DateTimeHelper.GetMonthName(aa.YpologismosMisthodosiasMinas));
            builder.AddContent(382, " ");
            builder.AddContent(383, aa.YpologismosMisthodosiasEtos);
            builder.CloseElement();
            // This whitespace markup keeps the spacing between the two spans that the markup
            // template would produce.
            builder.AddMarkupContent(384, "\r\n                                ");
            builder.OpenElement(385, "span");
            // In a custom format string, "/" is the current culture's date separator, so the
            // separator follows the culture in effect.
            builder.AddContent(386, aa.ImerominiaApo.ToString("dd/MM/yyyy"));
            builder.AddContent(387, " - ");
            builder.AddContent(388, aa.ImerominiaEos.ToString("dd/MM/yyyy"));
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// Shows whether an EAP file is attached, then the payoff date if one exists, then a link
        /// to the file when it has a description.
        /// </summary>
        public RenderFragment<object> DataGridTemplateColumnArxeioEapFragment = context => builder =>
        {
            var aa = context as YpologismosMisthodosiasErgazomenosListDto;

            builder.OpenElement(406, "div");
            builder.AddAttribute(407, "class", "d-flex flex-column align-items-center");
            // The MarkupString cast makes the icon HTML render as markup instead of escaped text.
            // A row with a file id gets a green check; a row without one gets a red cross.
            builder.AddContent(408, aa.ArcheioEapId.HasValue ? (MarkupString)"<i class='fas fa-check text-success'></i>" : (MarkupString)"<i class='fas fa-times text-danger'></i>");
            builder.AddMarkupContent(409, "\r\n                                ");
            // A row with no payoff date adds an empty string, so nothing appears between the icon
            // and the link block.
            builder.AddContent(410, aa.ImerominiaExoflisisEap.HasValue ? $"(Ημ. Εξοφ.: {aa.ImerominiaExoflisisEap.Value.ToString("dd/MM/yyyy")})" : "");
            // The link and description block depends only on the description being non-blank. A
            // description of only whitespace hides the whole block.
            if (!string.IsNullOrWhiteSpace(aa.ArcheioEapPerigrafi))
            {
                builder.OpenElement(411, "div");
                builder.AddAttribute(412, "class", "d-flex align-items-center");
                builder.OpenElement(413, "a");
                builder.AddAttribute(414, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
                builder.AddAttribute(415, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                // The link opens the EAP file page for this row's file id in a new tab.
                builder.AddAttribute(416, "href", $"/m/ArcheiaEap/{aa.ArcheioEapId}");
                builder.AddAttribute(417, "target", "_blank");
                builder.AddAttribute(418, "title", "Μετάβαση στο Αρχείο ΕΑΠ");
                builder.AddMarkupContent(419, "<i class=\"fas fa-directions\"></i>");
                builder.CloseElement();
                builder.AddMarkupContent(420, "\r\n                                        ");
                builder.OpenElement(421, "span");
                builder.AddContent(422, aa.ArcheioEapPerigrafi);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        #endregion

        #region Data Grid - Selectors/Aggregates

        /// <summary>
        /// Static projections of a single row. They hold no component state, so the same delegate
        /// gives the same result for a row in any instance.
        /// </summary>
        private static int GetId(T item) => item.Id;

        /// <summary>
        /// Rows count as the same when their Id values match, even if they are different object
        /// instances.
        /// </summary>
        private static bool HasSameId(T item, T other) => item.Id == other.Id;

        /// <summary>
        /// True only when the row has an EAP payment period id.
        /// </summary>
        private static bool HasEapPeriodosPliromis(T item) => item.EapPeriodosPliromisId.HasValue;

        private static decimal GetEapPliroteoA15(T item) => item.EapPliroteoA15;

        private static decimal GetEapPliroteoB15(T item) => item.EapPliroteoB15;

        private static decimal GetSynoloPliroteo(T item) => item.SynoloPliroteo;

        #endregion

        #region Data Grid - Toolbar

        /// <summary>
        /// Static content, so every instance of the component shares this one fragment for the
        /// remove-selected button.
        /// </summary>
        private static readonly RenderFragment RemoveSelectedErgazomenoiButtonContent = builder =>
        {
            builder.AddMarkupContent(227, "<i class=\"fas fa-user-times\"></i> ΑΦΑΙΡΕΣΗ ΕΠΙΛΕΓΜΕΝΩΝ ΕΡΓΑΖΟΜΕΝΩΝ");
        };

        /// <summary>
        /// Clicking the button does not remove anything directly; it opens the confirmation modal
        /// first.
        /// </summary>
        private void OnRemoveSelectedErgazomenoiClick()
        {
            OnOpenRemoveSelectedErgazomenoiConfirmModalClicked();
        }

        /// <summary>
        /// Renders the split-button item for removing all employees.
        /// </summary>
        private void RenderRemoveAllErgazomenousSplitButtonItem(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SplitButtonItem>(229);
            // Creating the callback with this as receiver makes Blazor re-render the component
            // after the click, so setting the flag shows the confirmation modal. No removal
            // happens here.
            builder.AddAttribute(230, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsRemoveAllErgazomenousConfirmModalOpen = true));
            builder.AddAttribute(231, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(232, "<i class=\"fas fa-user-times\"></i> ΑΦΑΙΡΕΣΗ ΟΛΩΝ\r\n                        ");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders nothing when Excel export is disabled. Delete-selected is tied to that flag as
        /// well: it appears only when export is enabled and Mode is EapView.
        /// </summary>
        private void RenderGridToolbarCommands(RenderTreeBuilder builder)
        {
            if (IsExcelExportEnabled)
            {
                // EAP view shows two buttons, delete selected and export to Excel.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView)
                {
                    builder.OpenComponent<GridCommandButton>(252);
                    builder.AddAttribute(253, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteSelectedErgazomenoiClicked));
                    builder.AddAttribute(254, "Icon", FontIcon.Trash);
                    builder.AddAttribute(255, "ChildContent", (RenderFragment)(childBuilder =>
                    {
                        childBuilder.AddMarkupContent(256, "Διαγραφή Επιλεγμένων");
                    }));
                    builder.CloseComponent();
                    builder.AddMarkupContent(257, "\r\n                        ");
                    builder.OpenComponent<GridCommandButton>(258);
                    builder.AddAttribute(259, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnExportExcelEapErgazomenoiClicked));
                    builder.AddAttribute(260, "Icon", FontIcon.FileExcel);
                    builder.AddAttribute(261, "ChildContent", (RenderFragment)(childBuilder =>
                    {
                        childBuilder.AddMarkupContent(262, "Εξαγωγή σε Excel");
                    }));
                    builder.CloseComponent();
                    // Ends rendering here, so EAP view never reaches the payroll export button
                    // below.
                    return;
                }

                // Payroll-calculation mode shows only its own Excel export. Any other mode renders
                // no toolbar commands.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.YpologismosMisthodosias)
                {
                    builder.OpenComponent<GridCommandButton>(263);
                    builder.AddAttribute(264, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnExportExcelYpologismosMisthodosiasErgazomenoiClicked));
                    builder.AddAttribute(265, "Icon", FontIcon.FileExcel);
                    builder.AddAttribute(266, "ChildContent", (RenderFragment)(childBuilder =>
                    {
                        childBuilder.AddMarkupContent(267, "Εξαγωγή σε Excel");
                    }));
                    builder.CloseComponent();
                }
            }
        }

        #endregion

        #endregion
    }
}
