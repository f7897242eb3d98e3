/*
 * Builds a bordered table by hand with RenderTreeBuilder, one row per DTO in Model, and always
 * adds a Modal after it. Row editors (amount, dates, Daneio combo) write straight into the DTO
 * instances the parent passed in, so no change callbacks are raised for them. Only deletions go
 * back to the parent, through DeleteAllClick and DeleteStoicheioClick. The pen button on a row
 * stores that row in stoicheioEditPerigrafiEktyposis, and a non-null value there is what opens the
 * modal. Picking a value in the modal copies both its id and its text onto that row, and closing
 * the modal clears the field.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

[Layout(typeof(LayoutChooser))]
public class SymvasiStoicheiaMisthodosiasList : ComponentBase
{
    /// <summary>
    /// Raised with no argument by the trash button in the header, so the parent decides what counts
    /// as all.
    /// </summary>
    [Parameter]
    public EventCallback DeleteAllClick { get; set; }

    /// <summary>
    /// Receives the clicked row's Id, read when the click happens.
    /// </summary>
    [Parameter]
    public EventCallback<int> DeleteStoicheioClick { get; set; }

    /// <summary>
    /// Rows render in list order. When this is null, no table is built and only the modal is
    /// rendered. Edits in the cells change these same objects, so whoever holds the list sees them
    /// without any event.
    /// </summary>
    [Parameter]
    public List<SymvasiStoicheioMisthodosiasListDto> Model { get; set; }

    /// <summary>
    /// Works together with each row's ApoProtypoMisthodosias to decide which cells get editors.
    /// When false, the Syntomografia cell shows only the plain text.
    /// </summary>
    [Parameter]
    public bool AllowEdit { get; set; }

    /// <summary>
    /// Key/Value options for the modal combo. The Value of the chosen Key is copied onto the row as
    /// its print text.
    /// </summary>
    [Parameter]
    public List<Pair<int, string>> PerigrafesEktyposis { get; set; }

    /// <summary>
    /// Options for the combo that appears only on Daneio-type rows. It starts as an empty list, so
    /// the combo still has a data source when the parent passes nothing.
    /// </summary>
    [Parameter]
    public List<Pair<int, string>> Daneia { get; set; } = new List<Pair<int, string>>();

    /// <summary>
    /// Kept as a Func&lt;Task&gt; so EventCallback.Factory can wrap it. Awaiting it lets the
    /// parent's handler finish before the click event completes.
    /// </summary>
    public async Task DeleteAllClicked()
    {
        await DeleteAllClick.InvokeAsync();
    }

    public async Task DeleteStoicheioClicked(int id)
    {
        await DeleteStoicheioClick.InvokeAsync(id);
    }

    /// <summary>
    /// Row whose print description is being edited. Non-null means the modal is open. The pen
    /// button sets it and ModalClosed resets it to null.
    /// </summary>
    private SymvasiStoicheioMisthodosiasListDto? stoicheioEditPerigrafiEktyposis;

    /// <summary>
    /// Only stores the row. The re-render that follows the onclick EventCallback then passes IsOpen
    /// = true to the Modal.
    /// </summary>
    public void OnEditPerigrafiEktyposisClicked(SymvasiStoicheioMisthodosiasListDto stoicheio)
    {
        this.stoicheioEditPerigrafiEktyposis = stoicheio;
    }

    /// <summary>
    /// Example: choosing Key 5 sets PerigrafiEktyposisId to 5 and the print text to the Value
    /// paired with 5. If no pair has that key, FirstOrDefault gives null and the text becomes null,
    /// so the row's parenthesized text disappears. The null-forgiving operator relies on this being
    /// reached only while a row is selected.
    /// </summary>
    private void OnPerigrafiEktyposisChanged(int? perigrafiEktyposisId)
    {
        stoicheioEditPerigrafiEktyposis!.PerigrafiEktyposisId = perigrafiEktyposisId;
        var perigrafiEktyposis = PerigrafesEktyposis.FirstOrDefault(e => e.Key == perigrafiEktyposisId);
        stoicheioEditPerigrafiEktyposis.StoicheioMisthodosiasEktyposiPerigrafi = perigrafiEktyposis?.Value;
        // Re-renders so the row behind the modal shows the new text right away.
        StateHasChanged();
    }

    /// <summary>
    /// Every sequence number is a fixed literal at its call site, so Blazor's diff can match frames
    /// between renders. Rows and helpers open their own regions, which lets each of them restart
    /// numbering at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Model != null)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-bordered border-0");
            builder.OpenElement(2, "thead");
            builder.OpenElement(3, "tr");
            // The header cells are static, so they go in as one markup block. Their order must
            // match the cell order in RenderStoicheio.
            builder.AddMarkupContent(4,
                "<th scope=\"col\" class=\"text-center\">Τύπος</th>" +
                "<th scope=\"col\" class=\"text-center\">Κωδικός</th>" +
                "<th scope=\"col\" class=\"text-center\">ΑΑ</th>" +
                "<th scope=\"col\" class=\"text-center\">Ομάδα</th>" +
                "<th scope=\"col\" class=\"text-center\">Συντομογραφία</th>" +
                "<th scope=\"col\" class=\"text-center\">Τύπος Υπολογισμού</th>" +
                "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ποσοστό</th>" +
                "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ποσό</th>" +
                "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ημ/νία Από</th>" +
                "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ημ/νία Έως</th>");
            // The last header cell holds the delete-all button, above the column where each row
            // has its delete button or lock icon.
            builder.OpenElement(5, "th");
            builder.AddAttribute(6, "scope", "col");
            builder.AddAttribute(7, "class", "text-center");
            builder.AddAttribute(8, "style", "width:50px");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "class", "my-0 btn btn-sm btn-outline-danger");
            builder.AddAttribute(11, "title", "Διαγραφή Όλων");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteAllClicked));
            builder.AddMarkupContent(13, "<i class=\"fas fa-trash-alt\"></i>");
            // Closes button, th, tr and thead in that order. Any other order would give wrong
            // nesting.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "tbody");
            // Rows have no @key, so the diff matches them by position. A removed row shifts the
            // editor state of the rows after it.
            foreach (var stoicheio in Model)
            {
                builder.OpenRegion(15);
                RenderStoicheio(builder, stoicheio);
                builder.CloseRegion();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        // Rendered even when Model is null. Opening and closing depend only on the IsOpen
        // attribute.
        builder.OpenComponent<Modal>(16);
        builder.AddAttribute(17, "WindowSize", "md");
        builder.AddAttribute(18, "Title", "Επεξεργασία Περιγραφής Εκτύπωσης");
        builder.AddAttribute(19, "IsOpen", stoicheioEditPerigrafiEktyposis != null);
        // The bool the Modal passes is ignored. Closing does not undo a selection, because
        // OnPerigrafiEktyposisChanged has already written it into the DTO.
        builder.AddAttribute(20, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
        {
            stoicheioEditPerigrafiEktyposis = null;
            StateHasChanged();
        }));
        // The method group is cast to a RenderFragment. The form reads
        // stoicheioEditPerigrafiEktyposis, so it depends on being rendered while that field is
        // set.
        builder.AddAttribute(21, "ChildContent", (RenderFragment)RenderPerigrafiEktyposisForm);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits 11 cells in header order: four text cells, Syntomografia, calculation type,
    /// percentage, amount, from-date, to-date, and delete/lock.
    /// </summary>
    private void RenderStoicheio(RenderTreeBuilder builder, SymvasiStoicheioMisthodosiasListDto stoicheio)
    {
        builder.OpenElement(0, "tr");
        // The row background comes from the row's group type.
        builder.AddAttribute(1, "bgcolor", StoicheioMisthodosiasExtensions.GetBackgroundColorOmadas(stoicheio.TyposOmadasStoicheiouMisthodosias));

        AddCenteredCell(builder, 2, stoicheio.OmadasTyposPerigrafi);
        AddCenteredCell(builder, 3, stoicheio.CombinedOmadaKodikos);
        AddCenteredCell(builder, 4, stoicheio.CombinedStoicheioKodikos);
        AddCenteredCell(builder, 5, stoicheio.OmadaSintomografia);

        builder.OpenRegion(6);
        RenderSyntomografiaCell(builder, stoicheio);
        builder.CloseRegion();

        AddCenteredCell(builder, 7, stoicheio.SynartisiTypouYpologismou);

        builder.OpenElement(8, "td");
        builder.AddAttribute(9, "class", "text-center");
        // Pososto always shows. PosostoApoMetaptosi is added on a second line only when it has a
        // value.
        builder.AddContent(10, stoicheio.Pososto);
        if (stoicheio.PosostoApoMetaptosi.HasValue)
        {
            builder.AddMarkupContent(11, "<br>");
            builder.OpenElement(12, "span");
            builder.AddMarkupContent(13, "Ποσοστό Μεταφ.:");
            builder.AddContent(14, stoicheio.PosostoApoMetaptosi);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Rows with ApoProtypoMisthodosias stay read-only even when AllowEdit is true. This flag
        // gates the dates and the delete button, and the amount also needs AllowEditPoso.
        var editable = AllowEdit && !stoicheio.ApoProtypoMisthodosias;

        builder.OpenElement(15, "td");
        builder.AddAttribute(16, "class", "text-center");
        if (editable && stoicheio.AllowEditPoso)
        {
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(17);
            builder.AddAttribute(18, "Width", "100px");
            builder.AddAttribute(19, "Decimals", 2);
            // "C" formats the amount as currency in the current culture, with two decimals and a
            // 0.01 step.
            builder.AddAttribute(20, "Format", "C");
            builder.AddAttribute(21, "Arrows", false);
            builder.AddAttribute(22, "Step", 0.01m);
            builder.AddAttribute(23, "Class", "currency");
            builder.AddAttribute(24, "Value", stoicheio.Poso);
            // Value, ValueChanged and ValueExpression together act like @bind-Value. The lambda
            // captures this row's DTO, so each editor writes only to its own row.
            builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => stoicheio.Poso = value));
            builder.AddAttribute(26, "ValueExpression", (Expression<Func<decimal>>)(() => stoicheio.Poso));
            builder.CloseComponent();
        }
        else
        {
            builder.AddContent(27, stoicheio.Poso);
        }
        builder.CloseElement();

        builder.OpenElement(28, "td");
        if (editable)
        {
            builder.OpenComponent<TelerikDateInput<DateTime>>(29);
            builder.AddAttribute(30, "Width", "105px");
            builder.AddAttribute(31, "Value", stoicheio.ImerominiaApo);
            builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => stoicheio.ImerominiaApo = value));
            builder.AddAttribute(33, "ValueExpression", (Expression<Func<DateTime>>)(() => stoicheio.ImerominiaApo));
            builder.CloseComponent();
        }
        else
        {
            // Read-only dates always use dd/MM/yyyy. A null ImerominiaEos prints nothing.
            builder.AddContent(34, stoicheio.ImerominiaApo.ToString("dd/MM/yyyy"));
        }
        builder.CloseElement();

        builder.OpenElement(35, "td");
        if (editable)
        {
            // The nullable DateTime editor lets the end date be left empty.
            builder.OpenComponent<TelerikDateInput<DateTime?>>(36);
            builder.AddAttribute(37, "Width", "105px");
            builder.AddAttribute(38, "Value", stoicheio.ImerominiaEos);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => stoicheio.ImerominiaEos = value));
            builder.AddAttribute(40, "ValueExpression", (Expression<Func<DateTime?>>)(() => stoicheio.ImerominiaEos));
            builder.CloseComponent();
        }
        else
        {
            builder.AddContent(41, stoicheio.ImerominiaEos?.ToString("dd/MM/yyyy"));
        }
        builder.CloseElement();

        builder.OpenElement(42, "td");
        if (editable)
        {
            builder.OpenElement(43, "button");
            builder.AddAttribute(44, "class", "my-0 btn btn-sm btn-outline-danger");
            // The closure captures the row, so the parent receives that row's Id.
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteStoicheioClicked(stoicheio.Id.Value)));
            builder.AddMarkupContent(46, "<i class=\"fas fa-trash-alt\"></i>");
            builder.CloseElement();
        }
        else
        {
            // Read-only rows get a lock icon in place of the delete button.
            builder.AddMarkupContent(47, "<span class=\"my-0 d-flex align-items-center justify-content-center\"><i class=\"fas fa-lock\"></i></span>");
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Without AllowEdit the cell holds only the text. Otherwise it can add, in order: a Daneio
    /// combo, the print text in parentheses, a help tooltip, and the pen button.
    /// </summary>
    private void RenderSyntomografiaCell(RenderTreeBuilder builder, SymvasiStoicheioMisthodosiasListDto stoicheio)
    {
        builder.OpenElement(0, "td");
        builder.AddAttribute(1, "class", "text-center");

        if (!AllowEdit)
        {
            builder.AddContent(2, stoicheio.Syntomografia);
            builder.CloseElement();
            return;
        }

        // The combo appears only for Daneio-group rows that do not have ApoProtypoMisthodosias.
        // Its clear button can set DaneioId back to null.
        if (stoicheio.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Daneio && !stoicheio.ApoProtypoMisthodosias)
        {
            builder.AddContent(3, stoicheio.Syntomografia);
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(4);
            builder.AddAttribute(5, "Class", "w-auto");
            builder.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(7, "Data", Daneia);
            builder.AddAttribute(8, "ValueField", "Key");
            builder.AddAttribute(9, "TextField", "Value");
            builder.AddAttribute(10, "Placeholder", "Επιλογή...");
            builder.AddAttribute(11, "Filterable", true);
            builder.AddAttribute(12, "ClearButton", true);
            builder.AddAttribute(13, "Value", stoicheio.DaneioId);
            builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => stoicheio.DaneioId = value));
            builder.AddAttribute(15, "ValueExpression", (Expression<Func<int?>>)(() => stoicheio.DaneioId));
            builder.CloseComponent();
        }
        else
        {
            builder.AddContent(16, stoicheio.Syntomografia);
        }

        // Text that is empty or only whitespace is skipped, so no empty parentheses appear.
        if (!string.IsNullOrWhiteSpace(stoicheio.StoicheioMisthodosiasEktyposiPerigrafi))
        {
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", "mx-1");
            builder.AddContent(19, "(");
            builder.AddContent(20, stoicheio.StoicheioMisthodosiasEktyposiPerigrafi);
            builder.AddContent(21, ")");
            builder.CloseElement();
        }

        if (!string.IsNullOrEmpty(stoicheio.PerigrafiKPK))
        {
            // The tooltip finds its anchor by this Id-based element id, via TargetSelector.
            var tooltipId = $"SyntomografiaToolTip{stoicheio.Id}";
            builder.OpenElement(22, "span");
            builder.AddAttribute(23, "id", tooltipId);
            builder.AddAttribute(24, "class", "text-primary ml-1");
            builder.OpenElement(25, "i");
            builder.AddAttribute(26, "id", tooltipId);
            builder.AddAttribute(27, "class", "far fa-question-circle");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<TelerikTooltip>(28);
            builder.AddAttribute(29, "TargetSelector", "#" + tooltipId);
            builder.AddAttribute(30, "ShowOn", TooltipShowEvent.Hover);
            builder.AddAttribute(31, "Width", "300px");
            builder.AddAttribute(32, "Position", TooltipPosition.Top);
            // The template ignores its context and shows the row's PerigrafiKPK captured by the
            // closure.
            builder.AddAttribute(33, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
            {
                tooltip.OpenElement(0, "p");
                tooltip.AddContent(1, stoicheio.PerigrafiKPK);
                tooltip.CloseElement();
            }));
            builder.CloseComponent();
        }

        // AllowEdit is already true here, so only the row's ApoProtypoMisthodosias decides whether
        // the pen button appears.
        if (!stoicheio.ApoProtypoMisthodosias)
        {
            builder.OpenElement(34, "button");
            builder.AddAttribute(35, "class", "my-0 mx-1 btn btn-sm btn-outline-info");
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditPerigrafiEktyposisClicked(stoicheio)));
            builder.AddMarkupContent(37, "<i class=\"fas fa-pen\"></i>");
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Modal body with one combo bound to the selected row's PerigrafiEktyposisId. Changes go
    /// through OnPerigrafiEktyposisChanged so the text is updated together with the id.
    /// </summary>
    private void RenderPerigrafiEktyposisForm(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "form-group col-md-12");
        builder.AddMarkupContent(3, "<label>Περιγραφή Εκτύπωσης</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(4);
        builder.AddAttribute(5, "Class", "w-100");
        builder.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(7, "Data", PerigrafesEktyposis);
        builder.AddAttribute(8, "ValueField", "Key");
        builder.AddAttribute(9, "TextField", "Value");
        builder.AddAttribute(10, "Value", stoicheioEditPerigrafiEktyposis!.PerigrafiEktyposisId);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => OnPerigrafiEktyposisChanged(value)));
        builder.AddAttribute(12, "Placeholder", "Επιλογή...");
        // With no clear button, the combo cannot pass null here. A null id would only come from a
        // value already stored on the row.
        builder.AddAttribute(13, "ClearButton", false);
        builder.AddAttribute(14, "Filterable", true);
        builder.CloseComponent();
        builder.AddMarkupContent(15, "<p>Εδώ μπορείτε να βάλετε και το ταμείο προέλευσης. Αν ρυθμίσετε τη περιγραφή εδώ θα υπερτερίσει από τη περιγραφή του στοιχείου.</p>");
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Each call opens its own region, so the fixed sequences 0–2 inside do not clash between
    /// cells. A null content renders an empty centered cell.
    /// </summary>
    private static void AddCenteredCell(RenderTreeBuilder builder, int sequence, object? content)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "td");
        builder.AddAttribute(1, "class", "text-center");
        builder.AddContent(2, content);
        builder.CloseElement();
        builder.CloseRegion();
    }
}
