/*
 * Builds the render fragments for the shift roster page's secondary panels: the page title, a grid
 * of per-employee/day warnings, the assign-from-list form and a static instructions card. The
 * methods write into a RenderTreeBuilder they receive rather than returning markup. The list form
 * reads the page's current selections, and its two callbacks route changes back into this
 * component. The close methods only clear the boolean flags that control the list mode and the two
 * modals.
 */
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

public partial class Vardiologio : ComponentBase
{
    /// <summary>
    /// Static because it captures no instance state, so all component instances share one fragment.
    /// </summary>
    private static readonly RenderFragment PageTitleContent = builder =>
    {
        builder.AddMarkupContent(0, "Βαρδιολόγιο");
    };

    private void RenderWarnings(RenderTreeBuilder builder)
    {
        // The grid hands each row to the template as object, so the cast assumes every row is an
        // ErgazomenosMeImeraError; any other row type leaves err null and the next lines throw.
        RenderFragment<object> ergazomenosTemplate = context => templateBuilder =>
        {
            var err = context as ErgazomenosMeImeraError;
            templateBuilder.OpenComponent<ErgazomenosNavigation>(0);
            templateBuilder.AddAttribute(1, "ErgazomenosId", err.ErgazomenosId);
            templateBuilder.AddAttribute(2, "Text", err.ErgazomenosDescription);
            templateBuilder.CloseComponent();
        };

        // A null Imera makes the null-conditional yield null, so the cell renders empty instead of
        // throwing; otherwise the value is formatted with the "D" standard format string.
        RenderFragment<object> imeraTemplate = context => templateBuilder =>
        {
            var err = context as ErgazomenosMeImeraError;
            templateBuilder.AddContent(0, err.Imera?.ToString("D"));
        };

        // Sequence numbers run 0–10 across all three columns because they share one builder frame;
        // they must stay constant per call site so the diff algorithm can match columns between
        // renders.
        RenderFragment gridColumns = columnsBuilder =>
        {
            columnsBuilder.OpenComponent<GridColumn>(0);
            columnsBuilder.AddAttribute(1, "Title", "Εργαζόμενος");
            columnsBuilder.AddAttribute(2, "Field", "ErgazomenosDescription");
            columnsBuilder.AddAttribute(3, "Template", ergazomenosTemplate);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<GridColumn>(4);
            columnsBuilder.AddAttribute(5, "Title", "Ημέρα");
            columnsBuilder.AddAttribute(6, "Field", "Imera");
            columnsBuilder.AddAttribute(7, "Template", imeraTemplate);
            columnsBuilder.CloseComponent();

            // This column has no template, so the grid shows the ErrorMessage field value
            // directly.
            columnsBuilder.OpenComponent<GridColumn>(8);
            columnsBuilder.AddAttribute(9, "Title", "Μήνυμα'");
            columnsBuilder.AddAttribute(10, "Field", "ErrorMessage");
            columnsBuilder.CloseComponent();
        };

        // This builder uses its own sequence numbering starting at 0, independent of the column
        // fragment above, since each RenderFragment is diffed separately.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body");
        builder.OpenComponent<EgDataTable<ErgazomenosMeImeraError>>(4);
        builder.AddAttribute(5, "Class", "table-rows-sm");
        builder.AddAttribute(6, "Pageable", true);
        builder.AddAttribute(7, "SelectedPageSize", 25);
        // Rows come from the in-memory Warnings collection passed below rather than from a backend
        // query.
        builder.AddAttribute(8, "GetDataFromBackend", false);
        builder.AddAttribute(9, "ExcelExportEnabled", true);
        // The tick suffix is taken when this method runs, not when the user exports, so repeated
        // exports between renders reuse the same name.
        builder.AddAttribute(10, "ExcelExportFileName", $"vardiologioWarnings_{DateTime.Now.Ticks}");
        builder.AddAttribute(11, "GridObservableData", Warnings);
        builder.AddAttribute(12, "GridColumnsFragment", gridColumns);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Only clears the flag; the surrounding markup decides what to show when it is false.
    /// </summary>
    void CloseAnathesiApoListaMode()
    {
        IsAnathesiApoListaMode = false;
    }

    private void RenderAnathesiApoListaForm(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body");
        builder.OpenComponent<AnathesiApoListaForm>(4);
        builder.AddAttribute(5, "SelectedErgazomenoi", SelectedErgazomenoi);
        builder.AddAttribute(6, "Orario", SelectedOrario);
        builder.AddAttribute(7, "Evdomada", SelectedEvdomada);
        // The form receives the page's current selections and shared state service, so the
        // assignments it makes are judged against the same blocked employees and shift cells the
        // page shows.
        builder.AddAttribute(8, "BlockedErgazomenosIds", OverallBlockedErgazomenosIds);
        builder.AddAttribute(9, "KeliVardiasVms", KeliVardiasVms);
        builder.AddAttribute(10, "VardiologioStateService", _vardiologioStateService);
        // Creating the callback with this as receiver makes Blazor re-render this component after
        // the handler completes, so the page reflects assignments made in the form.
        builder.AddAttribute(11, "OnVardiesErgazomenouImerasChanged",
            EventCallback.Factory.Create<AnathesiSeVardiaApoListaEventArgs>(this, OnVardiesErgazomenouGiaImeraChanged));
        // Passes the id of an employee whose selection changed in the form back to the page
        // handler.
        builder.AddAttribute(12, "OnSelectedErgazomenosChanged",
            EventCallback.Factory.Create<int>(this, OnSelectedErgazomenosChanged));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Clears the instructions modal flag; it has no other side effects.
    /// </summary>
    void CloseOdigiesModal()
    {
        IsOdigiesMOdalOpen = false;
    }

    /// <summary>
    /// Only closes the modal; it does not revert or keep any pending changes itself.
    /// </summary>
    void CloseRevertChangesModal()
    {
        IsRevertChangesModalOpen = false;
    }

    private static void RenderOdigies(RenderTreeBuilder builder)
    {
        // AddMarkupContent inserts the string as raw HTML without encoding, so the literal must
        // stay well-formed markup; the doubled quotes are verbatim-string escapes for attribute
        // quotes.
        builder.AddMarkupContent(0, @"<div class=""card my-0"">
    <div class=""card-header"">
        <h5>
            Μέσω του Βαρδιολογίου μπορείτε να αναθέσετε συγκεκριμένες βάρδιες σε εργαζόμενους των οποίων το Ωράριο είναι <b>Μεταβαλλόμενο</b>.
            <br>
            Παρακάτω περιγράφεται η λειτουργία των <b>2 Τρόπων Ανάθεσης Βαρδιών</b>.
            <br>
        </h5>
    </div>
    <div class=""card-body"">
        <ol type=""A"">
            <li class=""mb-2""><b>Ανάθεση σε Προκαθορισμένη Βάρδια:</b>
                <p class=""text-secondary"">
                    Ο πιο συνήθης τρόπος ανάθεσης Βαρδιών, μέσω του οποίου αναθέτουμε εργαζομένους σε προκαθορισμένες βάρδιες, <b>οι οποίες έχουν Οριστεί επάνω στο επιλεγμένο Ωράριο</b>.
                </p>
                <ol>
                    <li>Επιλέγετε Ωράριο στο οποίο θέλετε να αναθέσετε εργαζόμενους σε βάρδιες.</li>
                    <li>Στη στηλη ""Εργαζόμενοι"" θα εμφανιστούν όλοι οι εργαζόμενοι που έχουν το επιλεγμένο Ωράριο στις επιλεγμένες ημερομηνίες.</li>
                    <li>
                        Επιλέγετε εργαζομένους και σε κάθε κελί Βάρδιας-Ημέρας θα εμφανιστεί ο αριθμός των επιλεγμένων εργαζομένων που μπορούν να προστεθούν σε αυτη τη βάρδια της ημέρας.
                        Πατώντας το, θα πραγματοποιηθεί η ανάθεση.
                    </li>
                </ol>
            </li>
            <li><b>Δημιουργία Βάρδιας Εκτος Προκαθορισμένων:</b>
                <p class=""text-secondary"">
                    Επιλέγουμε αυτόν το τρόπο ανάθεσης Βαρδιών <b>κατ' εξαίρεση</b>, όταν οι προκαθορισμένες Βάρδιες που έχουν οριστεί επάνω στο Ωράριο
                    δε μας καλύπτουν για κάποια ημέρα και παράλληλα θέλουμε να διατηρήσουμε τον εκάστοτε εργαζόμενο στο υπάρχον του Ωράριο.
                </p>
                <ol>
                    <li>Κλικάρουμε το κουμπί ""Ανάθεση σε Προκαθοριμένη Βάρδια"" για να αλλάξει ο τρόπος ανάθεσης σε ""Δημιουργία Βάρδιας Εκτος Προκαθορισμένων"".</li>
                    <li>
                        Τώρα δίπλα από κάθε ημέρα θα εμφανιστεί ενα κουμπί με το σύμβολο +, πατώντας το οποίο θα μας ανοίξει ένα παράθυρο όπου μπορούμε να ορίσουμε τις ώρες της νέας Βάρδιας
                        που <b>θα χρησιμοποιηθεί κατ' εξαίρεση εκείνη την ημέρα</b>.
                    </li>
                    <li>
                        Στο παράθυρο αυτό ορίζουμε το Από και το Έως της Βάρδιας αυτης. Εαν θέλουμε να δηλώσουμε μια Βάρδια που δεν έχει Ώρα Έναρξης και Λήξης,
                        αλλα ξέρουμε μόνο ποιο είναι η επιθυμητη διάρκεια εργασίας (πχ. 6 Ώρες), κλικάρουμε το ""Ανάθεση σαν Σύνολο Χρόνου"" και θα μας δωθεί αυτή η επιλογή.
                    </li>
                    <li>
                        Αφου δημιουγήσουμε τη Βάρδια, τα επόμενα βήματα είναι όπως στον τρόπο ανάθεσης Α.
                    </li>
                </ol>
            </li>
        </ol>
    </div>
</div>");
    }
}
