/*
 * Shows imported employee rows (ErgazomenosProsopikoExcel) as a card with a count header and a
 * Telerik grid that pages at 10 rows, sorts, resizes columns and allows multiple selection through
 * checkboxes. The parent supplies the rows through ErgazomenoiExcel. Each selection change from
 * the grid is stored in SelectedErgazomenoiExcel, passed back to the grid as SelectedItems on the
 * next render, and forwarded to the parent as a List through OnSelectedErgazomenoiExcelChanged.
 * Columns are built in code by BuildColumns through AddColumn, whose optional formatters turn
 * dates, nullable flags and enum values into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Extensions.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies;

[Layout(typeof(LayoutChooser))]
public class ErgazomenosExcelList : ComponentBase
{
    /// <summary>
    /// Applied to every data column so each of the many columns keeps a fixed width and the grid
    /// scrolls sideways; the checkbox column does not get it.
    /// </summary>
    private const string ColumnWidth = "150px";

    [Parameter]
    public List<ErgazomenosProsopikoExcel> ErgazomenoiExcel { get; set; }
    [Parameter]
    public EventCallback<List<ErgazomenosProsopikoExcel>> OnSelectedErgazomenoiExcelChanged { get; set; }

    /// <summary>
    /// Called by the grid's SelectedItemsChanged callback. The selection is stored first so that
    /// the next render passes the same items back as SelectedItems; without this the checkboxes
    /// would not stay ticked. The parent then receives a new List built from the selection.
    /// </summary>
    public async Task OnSelectedChanged(IEnumerable<ErgazomenosProsopikoExcel> employeeList)
    {
        SelectedErgazomenoiExcel = employeeList;
        await OnSelectedErgazomenoiExcelChanged.InvokeAsync(SelectedErgazomenoiExcel.ToList());
    }
    /// <summary>
    /// Starts empty rather than null so the first render shows no rows selected.
    /// </summary>
    public IEnumerable<ErgazomenosProsopikoExcel> SelectedErgazomenoiExcel { get; set; } = Enumerable.Empty<ErgazomenosProsopikoExcel>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returns before emitting anything, so a null or empty list renders no card and no header,
        // and the count never shows zero.
        if (ErgazomenoiExcel == null || !ErgazomenoiExcel.Any())
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.OpenElement(4, "h4");
        builder.AddAttribute(5, "class", "card-title py-1 my-auto mr-auto");
        // The row count goes first and the fixed label follows it, so 25 rows shows as "25"
        // followed by the label.
        builder.AddContent(6, ErgazomenoiExcel.Count);
        builder.AddContent(7, " Εργαζόμενοι αντλήθηκαν ");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");
        // Sequence numbers are fixed literals so that Blazor's diff can match the same grid and
        // attributes across renders.
        builder.OpenComponent<TelerikGrid<ErgazomenosProsopikoExcel>>(10);
        builder.AddAttribute(11, "Data", ErgazomenoiExcel);
        builder.AddAttribute(12, "Pageable", true);
        builder.AddAttribute(13, "Sortable", true);
        builder.AddAttribute(14, "Resizable", true);
        builder.AddAttribute(15, "PageSize", 10);
        builder.AddAttribute(16, "SelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(17, "SelectedItems", SelectedErgazomenoiExcel);
        builder.AddAttribute(18, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<ErgazomenosProsopikoExcel>>(this, employeeList => OnSelectedChanged(employeeList)));
        // The method group becomes a RenderFragment, so the column definitions are rendered inside
        // the grid's GridColumns slot.
        builder.AddAttribute(19, "GridColumns", (RenderFragment)BuildColumns);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void BuildColumns(RenderTreeBuilder builder)
    {
        // With SelectAllMode.All, the header checkbox selects the rows on every page, not only the
        // current one.
        builder.OpenComponent<GridCheckboxColumn>(0);
        builder.AddAttribute(1, "SelectAll", true);
        builder.AddAttribute(2, "SelectAllMode", GridSelectAllMode.All);
        builder.CloseComponent();

        // Field is the property name as a string, which the grid uses for sorting. Columns added
        // without a formatter show the raw property value.
        AddColumn(builder, "ΑΦΜ", "Afm");
        AddColumn(builder, "ΑΜΚΑ", "Amka");
        AddColumn(builder, "Επώνυμο", "Eponimo");
        AddColumn(builder, "Όνομα", "Onoma");
        AddColumn(builder, "Ημ. Διορισμού", "ImerominiaDiorismou", a => FormatDate(a.ImerominiaDiorismou));
        AddColumn(builder, "Ημ. Αν/ψης Καθηκόντων", "ImerominiaAnalipsisKathikontwn", a => FormatDate(a.ImerominiaAnalipsisKathikontwn));
        AddColumn(builder, "Τρόπος Λειτουργίας Υπολογισμού", "TroposLeitourgiasYpologismou", a => EnumHelper.GetDescription(a.TroposLeitourgiasYpologismou));
        AddColumn(builder, "EidosSymvasisId", "EidosSymvasisId");
        AddColumn(builder, "EidosApascholisis", "EidosApascholisis", a => EnumHelper.GetDescription(a.EidosApascholisis));
        AddColumn(builder, "Είδος Εργαζομένου", "EidosErgazomenou", a => EnumHelper.GetDescription(a.EidosErgazomenou));
        // Ids are joined with commas, so ids 3 and 7 show as "3,7".
        AddColumn(builder, "Ετικέτες Σύμβασης Ids", "SymvasiEtiketesIds", a => a.SymvasiEtiketesIds.JoinAsString(","));
        AddColumn(builder, "Από", "Apo", a => FormatDate(a.Apo));
        AddColumn(builder, "Έως", "Eos", a => FormatDate(a.Eos));
        AddColumn(builder, "Κατηγορία Εκπαίδευσης", "KatigoriaEkpaidefsis", a => EnumHelper.GetDescription(a.KatigoriaEkpaidefsis));
        AddColumn(builder, "KladosId", "KladosId");
        AddColumn(builder, "EidikotitaId", "EidikotitaId");
        AddColumn(builder, "ArchikosPinakasKlimakionId", "ArchikosPinakasKlimakionId");
        AddColumn(builder, "Βαρέα", "Varea", a => YesNo(a.Varea));
        AddColumn(builder, "Όνομα Πατρός", "OnomaPatros");
        AddColumn(builder, "Επώνυμο Πατρός", "EponimoPatros");
        AddColumn(builder, "Όνομα Μητρός", "OnomaMitros");
        AddColumn(builder, "Επώνυμο Μητρός", "EponimoMitros");
        AddColumn(builder, "ΑΜΙ", "ArithmosMitroouIka");
        AddColumn(builder, "Κωδικός", "Kodikos");
        AddColumn(builder, "Παλιός Κωδικός", "PaliosKodikos");
        AddColumn(builder, "Παλιός Ασφαλισμένος", "PalaiosAsfalismenos", a => YesNo(a.PalaiosAsfalismenos));
        AddColumn(builder, "Φύλο", "Fylo", a => EnumHelper.GetDescription(a.Fylo));
        AddColumn(builder, "Ημ. Γέννησης", "ImerominiaGennisis", a => FormatDate(a.ImerominiaGennisis));
        AddColumn(builder, "Κατάσταση", "Katastasi", a => EnumHelper.GetDescription(a.Katastasi));
        AddColumn(builder, "Αριθμός Ταυτότητας", "ArithmosTaftotitas");
        AddColumn(builder, "EidosTaftotitasId", "EidosTaftotitasId");
        AddColumn(builder, "Περιοχή", "Periochi");
        AddColumn(builder, "Οδός", "Odos");
        AddColumn(builder, "Αριθμός", "Arithmos");
        AddColumn(builder, "ΤΚ", "TK");
        AddColumn(builder, "Κινητό", "Kinito");
        AddColumn(builder, "Σταθερό", "Stathero");
        AddColumn(builder, "ΦΑΞ", "Fax");
        AddColumn(builder, "Email", "Email");
        AddColumn(builder, "Σχόλιο", "Scholio");
        AddColumn(builder, "OrarioId", "OrarioId");
        AddColumn(builder, "Ημ Αναγγελίας Πρόσληψης Εργάνη", "ImerominiaAnaggelias", a => FormatDate(a.ImerominiaAnaggelias));
        AddColumn(builder, "Επίπεδο Μόρφωσης Εργάνη Id", "EpipedoMorfosisErganiId");
        // A null time yields null, which leaves the cell empty.
        AddColumn(builder, "Ώρα Πρώτης Εργασίας", "OraProtisErgasias", a => a.OraProtisErgasias?.ToString());
        AddColumn(builder, "Πρώτη Φορά Μισθωτός", "ProtiForaMisthotos", a => YesNo(a.ProtiForaMisthotos));
        AddColumn(builder, "Συστατική Επιστολή", "SistatikiEpistoli", a => YesNo(a.SistatikiEpistoli));
        AddColumn(builder, "Πρόγραμμα ΟΑΕΔ Id", "ProgrammaOAEDId");
        AddColumn(builder, "Επίδομα απο ΟΑΕΔ Id", "EpidomaProgrammatosOAEDId");
        AddColumn(builder, "Μικτές Αποδοχές", "MiktesApodoxes");
        AddColumn(builder, "Ορομίσθιο", "Oromisthio");
        AddColumn(builder, "Ώρες Εβδομαδιαίος", "OresEvdomadiaios");
        AddColumn(builder, "Ειδικότητα Εργάνη", "ErganiEidikotitaId");
    }

    /// <summary>
    /// The same sequence numbers, 3 to 8, are used on every call, because they mark positions in
    /// this code and not individual columns. A Template is added only when a formatter is given.
    /// The grid passes the row as object, and the "as" cast gives the formatter null if the row is
    /// of another type.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, string title, string field, Func<ErgazomenosProsopikoExcel, string> template = null)
    {
        builder.OpenComponent<GridColumn>(3);
        builder.AddAttribute(4, "Title", title);
        builder.AddAttribute(5, "Field", field);
        builder.AddAttribute(6, "Width", ColumnWidth);
        if (template != null)
        {
            builder.AddAttribute(7, "Template", (RenderFragment<object>)(context => cell =>
                cell.AddContent(8, template(context as ErgazomenosProsopikoExcel))));
        }
        builder.CloseComponent();
    }

    private static string FormatDate(DateTime? date)
    {
        // A null date gives null and an empty cell. Otherwise the day and month are two digits and
        // the year is four; in a .NET custom format the "/" becomes the current culture's date
        // separator.
        return date?.ToString("dd/MM/yyyy");
    }

    private static string YesNo(bool? value)
    {
        // Both null and false give "Όχι"; only true gives "Ναι".
        return value == true ? "Ναι" : "Όχι";
    }
}
