/*
 * Builds the column set of a Telerik grid of employee payroll-calculation rows by hand with a
 * RenderTreeBuilder. Which columns appear depends on the selection flag, the retroactive-view
 * flag, whether one payroll calculation is fixed by id, the list Mode, and whether the list shows
 * advance payments. Each data column goes through AddColumn, which keeps the attribute sequence
 * numbers of each column apart.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Telerik.SvgIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
{
    /// <summary>
    /// Emits columns in a fixed order with constant sequence numbers 0–34, so Blazor's diffing can
    /// match columns between renders even when some branches are skipped.
    /// </summary>
    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        // The selection column is added only when the flag is exactly true. CheckBoxOnlySelection
        // limits selection to clicks on the checkbox.
        if (IsGridSelectionEnabled == true)
        {
            builder.OpenComponent<GridCheckboxColumn>(0);
            builder.AddAttribute(1, "CheckBoxOnlySelection", true);
            builder.AddAttribute(2, "Width", "40px");
            builder.CloseComponent();
        }

        // Both status columns are always emitted, but their visibility flags are opposite, so
        // exactly one shows: the non-retroactive template at 80px, or the retroactive one at 60px.
        AddColumn(builder, 3, "KatastasiYpologismouErgazomenou", "", "80px", DataGridTemplateColumnEidosFragment, visible: !IsAnadromikoView);
        AddColumn(builder, 4, "KatastasiYpologismouErgazomenou", "", "60px", DataGridArnadromikosTemplateColumnEidosFragment, visible: IsAnadromikoView);

        if (IsErgazomenosColumnsVisible == true)
        {
            AddColumn(builder, 5, "ErgazomenosKodikos", "Κωδ. Εργ.", "150px");
            AddColumn(builder, 6, "Eponimo", "Εργαζόμενος", "350px", DataGridTemplateColumnCommandStatesFragment);
            AddColumn(builder, 7, "EidosSymvasisPerigrafi", "Είδος Σύμβασης", "150px");
            AddColumn(builder, 8, "KatigoriaEkpaidefsis", "Κατηγορία Εκπ.", "150px", DataGridTemplateColumnKatigoriaFragment);
        }

        // The payroll-calculation columns (number, description, status, type, period) are useful
        // only when the list is not already limited to one calculation by its id.
        if (!YpologismosMisthodosiasId.HasValue)
        {
            AddColumn(builder, 9, "YpologismosMisthodosiasAA", "ΑΑ", "150px");
            AddColumn(builder, 10, "YpologismosMisthodosiasPerigrafi", "Υπολ. Μισθ.", "200px", YpologismosPerigrafiTemplate());
            AddColumn(builder, 11, "KatastasiYpologismouMisthodosias", "Κατάσταση. Μισθ.", "200px", DataGridTemplateColumnKatastasiFragment);
            AddColumn(builder, 12, "YpologismosMisthodosiasEidosMisthodosiasPerigrafi", "Είδος Μισθ.", "150px");
            AddColumn(builder, 13, "ImerominiaApo", "Περίοδος", "200px", DataGridTemplateColumnYpologismosMisthodosiasFragment);
        }

        // Service and bank-account columns are hidden in both the per-employee payroll mode and
        // the EapView mode.
        if (Mode != YpologismosMisthodosiasErgazomenoiListMode.MisthodosiesErgazomenou && Mode != YpologismosMisthodosiasErgazomenoiListMode.EapView)
        {
            AddColumn(builder, 14, "OmadaYpologismouMisthodosias", "Υπηρεσία", "200px");
            AddColumn(builder, 15, "TrapezikoiLogariasmoi", "Λογαριασμός", "120px");
        }

        // The ΕΑΠ file column shows only in the YpologismosMisthodosias and EapView modes.
        if (Mode == YpologismosMisthodosiasErgazomenoiListMode.YpologismosMisthodosias || Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView)
        {
            AddColumn(builder, 16, "ArcheioEapId", "ΕΑΠ", "150px", DataGridTemplateColumnArxeioEapFragment);
        }

        if (!IsArcheioProkatavolon)
        {
            AddColumn(builder, 17, "ImeresErgasias", "Ημέρες εργασίας", "120px");
            AddColumn(builder, 18, "ImeresAsfalisis", "Ημέρες ασφάλισης", "120px");
        }

        // Advance-payment lists show one amount column in place of the totals. With
        // IsArcheioProkatavolon true, columns 17–24 are skipped and only column 25 is added.
        if (!IsArcheioProkatavolon)
        {
            AddColumn(builder, 19, "SynolaApodoxwn", "Αποδοχές", "120px", apodoxesTemplate, csvApodoxesFooter);
            AddColumn(builder, 20, "SynolaErgodotikwnEisforwn", "Εργοδοτικές", "120px", ergodotikiEisfoaTemplate, csvErgodotikiEisfoaFooter);
            AddColumn(builder, 21, "SynolaKratisewn", "Κρατήσεις", "120px", kratisisTemplate, csvKratisisFooter);
            AddColumn(builder, 22, "SynolaDaneiwn", "Δάνεια", "120px", daneioTemplate, csvDaneiaTemplate);
            AddColumn(builder, 23, "SynolaForwn", "Φόροι", "120px", axaDaneioTemplate, csvAXADaneioFooter);
            AddColumn(builder, 24, "SynoloPliroteo", "Πληρωτέο", "180px", SynoloPliroteoTemplate(cultureInfo), csvSynolikoFooter);
        }
        else
        {
            AddColumn(builder, 25, "PosoProkatavolisEap", "Προκαταβολές", "180px", PosoProkatavolisEapTemplate, csvKratisisProkatavolesTemplate);
        }

        // These two half-month columns are registered but start hidden.
        AddColumn(builder, 26, "EapPliroteoA15", "Α' 15ημ.", "100px", visible: false);
        AddColumn(builder, 27, "EapPliroteoB15", "Β' 15ημ.", "100px", visible: false);

        // Trailing actions column has no Field. It is locked, so it stays in place when the grid
        // scrolls sideways, and it is not resizable.
        builder.OpenComponent<GridColumn>(28);
        builder.AddAttribute(29, "Editable", false);
        builder.AddAttribute(30, "Locked", true);
        builder.AddAttribute(31, "Title", "");
        builder.AddAttribute(32, "Width", "100px");
        builder.AddAttribute(33, "Resizable", false);
        builder.AddAttribute(34, "Template", EnergeiesTemplate());
        builder.CloseComponent();
    }

    /// <summary>
    /// Opens a region under the caller's sequence number, so the inner sequence numbers 0–7 restart
    /// for every column without clashing with the outer ones or with each other.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width,
        RenderFragment<object>? template = null, RenderFragment<FooterTemplateContext>? footerTemplate = null, bool? visible = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        // Visible is set only when a value is passed. When visible is null, the grid's own default
        // applies.
        if (visible.HasValue)
        {
            builder.AddAttribute(1, "Visible", visible.Value);
        }
        builder.AddAttribute(2, "Editable", false);
        builder.AddAttribute(3, "Field", field);
        builder.AddAttribute(4, "Title", title);
        builder.AddAttribute(5, "Width", width);
        // A null template or footer is not added as an attribute, so the grid uses its default
        // cell or footer rendering.
        if (template != null)
        {
            builder.AddAttribute(6, "Template", template);
        }
        if (footerTemplate != null)
        {
            builder.AddAttribute(7, "FooterTemplate", footerTemplate);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
