/*
 * Builds the first card's three tabs in code with RenderTreeBuilder, for a calculation's detail
 * view: the basic fields (description, calculation reason and three dates), the report texts with
 * a save button, and a tab of instructions for the calculation date. RenderBasicInfo and
 * RenderReportTexts call three helpers for labels with tooltips, text areas and date pickers. Each
 * helper wraps its output in a region, so a call site spends a single outer sequence number while
 * the inner numbers restart at zero. User edits go straight into Model through setter lambdas.
 * IsYpologismeno decides whether the dates can be edited and whether the save button appears.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;
using FluentValidation.Results;
using FluentValidation;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using System.Linq.Expressions;

using Telerik.Blazor.Components;
using Telerik.Blazor;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosProsopikouDetail : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// The sequence numbers are fixed literals, not counters, because Blazor matches each render
    /// against the last one by these numbers. Each helper call uses one number here, since its
    /// content lives in its own region.
    /// </summary>
    private void RenderBasicInfo(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "form-group col-6");
        builder.AddMarkupContent(4, "<label>Περιγραφή</label>");
        builder.OpenElement(5, "input");
        builder.AddAttribute(6, "class", "form-control");
        builder.AddAttribute(7, "type", "text");
        // This is the code form of a @bind: the model value is formatted for the DOM, and the
        // binder writes the typed text back to Model.Perigrafi on the change event, so the model
        // changes when the field loses focus rather than on every keystroke.
        builder.AddAttribute(8, "value", BindConverter.FormatValue(Model.Perigrafi));
        builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Perigrafi = value, Model.Perigrafi));
        // This marks "value" as the attribute that the onchange binder updates, so the renderer
        // treats the browser's current text as already applied and does not overwrite it.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "form-group col");
        RenderLabelWithTooltip(builder, 12, "Λόγος Υπολ/μού", "logosYpologismouToolTip",
            "<p>Η εικόνα του υπολ/μού θα διαμορφωθεί ανάλογα με τον λόγο που θα επιλέξετε.<br>Όταν ο λόγος είναι <b>Άλλος</b> θα φαίνονται τα πάντα.</p>");
        // The items are Pair<int, string>. The combo's value is the int Key, and the text shown is
        // the string Value, following ValueField and TextField below.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(13);
        builder.AddAttribute(14, "Class", "w-100");
        builder.AddAttribute(15, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(16, "Filterable", true);
        builder.AddAttribute(17, "Placeholder", "Επιλογή...");
        builder.AddAttribute(18, "Data", LogoiYpologismou);
        builder.AddAttribute(19, "ValueField", "Key");
        builder.AddAttribute(20, "TextField", "Value");
        builder.AddAttribute(21, "ClearButton", false);
        builder.AddAttribute(22, "Value", SelectedLogosYpologismou);
        // Nothing here writes the chosen key into SelectedLogosYpologismou. The combo shows
        // whatever that property holds at the next render, so the handler is the place where a new
        // selection has to be stored.
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<int>(this, async value => await _OnSelectedLogosYpologismouChanged(value)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "row");

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "form-group col");
        RenderLabelWithTooltip(builder, 28, "Ημ. Υπολ/μού", "imerominiaYpologismouToolTip",
            "<p>Μεταβείτε στην Καρτέλα 'Οδηγίες' για να δείτε παραδείγματα συμπλήρωσης της Ημ/νίας Υπολογισμού</p>");
        // The calculation date is the only picker given an OnChange callback. ValueChanged still
        // writes the model through the setter, and OnImerominiaYpologismouChanged runs as well.
        RenderDatePicker(builder, 29, Model.ImerominiaYpologismou, value => Model.ImerominiaYpologismou = value, () => Model.ImerominiaYpologismou,
            EventCallback.Factory.Create<object>(this, OnImerominiaYpologismouChanged));
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "form-group col");
        RenderLabelWithTooltip(builder, 32, "Ημ. απο", "imerominiaApoToolTip",
            "<p>1. αν ο λόγος υπολογισμού είναι \"Υπολογισμός Κλιμακίων\" όταν ανοίγει ο υπολογισμός θα προ-γεμίζουμε τα πεδία \"ΑΠΟ ΕΚΤΙΜΩΜΕΝΗ ΗΜ.ΛΗΨΗΣ Μ.Κ\" - \"ΕΩΣ ΕΚΤΙΜΩΜΕΝΗ ΗΜ.ΛΗΨΗΣ Μ.Κ\"<br>" +
            "2. αν ο λόγος υπολογισμού είναι \"Πίνακας Προακτέων\" όταν ανοίγει ο υπολογισμός θα προ-γεμίζουμε τα πεδία \"ΑΠΟ ΗΜ.ΛΗΨΗΣ ΠΡΟΤΕΙΝΟΜΕΝΟΥ ΒΑΘΜΟΥ\" - \"ΕΩΣ ΗΜ.ΛΗΨΗΣ ΠΡΟΤΕΙΝΟΜΕΝΟΥ ΒΑΘΜΟΥ\"<br>" +
            "3. αν ο λόγος υπολογισμού είναι \"Πίνακας Αρχαιότητας\" ή \"Άλλος\" δεν θα γεμίζουμε κάτι.</p>");
        // The from and to dates take no OnChange, so picking a value only sets the model field.
        RenderDatePicker(builder, 33, Model.ImerominiaApo, value => Model.ImerominiaApo = value, () => Model.ImerominiaApo);
        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "form-group col");
        RenderLabelWithTooltip(builder, 36, "Ημ. εως", "imerominiaEosToolTip",
            "<p>1. Αν ο λόγος υπολογισμού είναι \"Υπολογισμός Κλιμακίων\" όταν ανοίγει ο υπολογισμός θα προ-γεμίζουμε τα πεδία \"ΑΠΟ ΕΚΤΙΜΩΜΕΝΗ ΗΜ.ΛΗΨΗΣ Μ.Κ\" - \"ΕΩΣ ΕΚΤΙΜΩΜΕΝΗ ΗΜ.ΛΗΨΗΣ Μ.Κ\"<br>" +
            "2. Αν ο λόγος υπολογισμού είναι \"Πίνακας Προακτέων\" όταν ανοίγει ο υπολογισμός θα προ-γεμίζουμε τα πεδία \"ΑΠΟ ΗΜ.ΛΗΨΗΣ ΠΡΟΤΕΙΝΟΜΕΝΟΥ ΒΑΘΜΟΥ\" - \"ΕΩΣ ΗΜ.ΛΗΨΗΣ ΠΡΟΤΕΙΝΟΜΕΝΟΥ ΒΑΘΜΟΥ\"<br>" +
            "3. Αν ο λόγος υπολογισμού είναι \"Πίνακας Αρχαιότητας\" ή \"Άλλος\" δεν θα γεμίζουμε κάτι.</p>");
        RenderDatePicker(builder, 37, Model.ImerominiaEos, value => Model.ImerominiaEos = value, () => Model.ImerominiaEos);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// This renders four text areas in two rows: the subject texts get 3 rows and the "having in
    /// view" texts get 5. The text areas are never disabled, so they stay editable whatever the
    /// calculation state.
    /// </summary>
    private void RenderReportTexts(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");
        RenderTextArea(builder, 2, "Θέμα Απόφασης Βαθμού", "3", Model.ThemaApofasisVathmou, value => Model.ThemaApofasisVathmou = value);
        RenderTextArea(builder, 3, "Θέμα Απόφασης ΜΚ", "3", Model.ThemaApofasisMK, value => Model.ThemaApofasisMK = value);
        builder.CloseElement();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        RenderTextArea(builder, 6, "Έχοντας Υπόψιν Απόφασης Βαθμού", "5", Model.EchontasYpopsinApofasisVathmou, value => Model.EchontasYpopsinApofasisVathmou = value);
        RenderTextArea(builder, 7, "Έχοντας Υπόψιν Απόφασης ΜΚ", "5", Model.EchontasYpopsinApofasisMK, value => Model.EchontasYpopsinApofasisMK = value);
        builder.CloseElement();

        // The save button appears only once the calculation is done, which is when IsYpologismeno
        // is true. Before that the texts can be typed but not saved from this tab.
        if (IsYpologismeno)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "d-flex align-items-center justify-content-center");
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-primary btn-sm mb-0 mr-2");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveReportsTextsClicked));
            builder.AddMarkupContent(14, "<i class=\"fas fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ ΚΕΙΜΕΝΩΝ");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// The first card's tabs: the basic fields, the report texts (closed while the calculation is
    /// new) and the instructions for the calculation date.
    /// </summary>
    private void RenderInfoTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", "Βασικά Στοιχεία");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderBasicInfo);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(3);
        builder.AddAttribute(4, "Title", "Κείμενα Εκτυπώσεων");
        // With a null Model, Model?.Katastasi is null, which does not equal Neos, so the tab is
        // enabled. It is disabled only when a loaded model is in the Neos state.
        builder.AddAttribute(5, "Disabled", Model?.Katastasi == KatastasiYpologismou.Neos);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderReportTexts);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(7);
        builder.AddAttribute(8, "Title", "Οδηγίες");
        // The instructions are fixed markup added as one raw block, inside their own fragment
        // whose sequence starts again at 0.
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(odigies => odigies.AddMarkupContent(0, "<div class=\"d-flex align-items-center\"><div><i class=\"fas fa-info-circle text-info fa-3x\"></i></div> <div class=\"d-flex flex-column\"><p> Παραδείγματα συμπλήρωσης της Ημερμηνίας Υπολογισμού στο μαζικό υπλογισμό του προσωπικού.<br> <b>Ο γενικός κανόνας είναι οτι βάζουμε στην Ημερομηνία Υπολογισμού το τέλος του διαστήματος που θέλουμε να εξετάσουμε.</b></p> <ol><li> Κάνουμε υπολογισμό κλιμακίων <b>ανά μήνα και θέλουμε να υπολογισούμε τα κλιμάκια που επόμενου μήνα</b>. <br> Έστω ότι είναι σήμερα Μάρτιος και θέλουμε να υπολογίσουμε τις αλλαγές του Απριλίου.<br> Τότε η <b>Ημερoμηνία Υπολογισμού είναι 30/4/20xx</b> (όπου 20xx το έτος μας π.χ. 2023). </li> <li> Κάνουμε υπολογισμό κλιμακίων <b>ανά εξάμηνο και θέλουμε να υπολογισούμε τα κλιμάκια που επόμενου εξαμήνου</b>. <br> Έστω ότι είναι σήμερα Ιούνιος και θέλουμε να υπολογίσουμε τις αλλαγές του Ιουλίου-Δεκεμβρίου.<br> Τότε η <b>Ημερoμηνία Υπολογισμού είναι 31/12/20xx</b> (όπου 20xx το έτος μας π.χ. 2023). </li> <li> Κάνουμε υπολογισμό για <b>πίνακα προακτέων</b>. <br> Έστω ότι σήμερα είναι Απρίλιος του 2022 και Θέλουμε να υπολογίσουμε τους εργαζομένους που πρέπει να αλλάξουν βαθμό εώς 30/4/2023.<br> Τότε η <b>Ημερoμηνία Υπολογισμού είναι 30/04/20xx/</b> (όπου 20xx το έτος μας π.χ. 2023). </li> <li> Θέλουμε να βγάλουμε <b>Πίνακα Αρχαιότητας.</b> <br> Έστω ότι σήμερα είναι Δεκέμβριος του 2022 και Θέλουμε να υπολογίσουμε το βάθμό των εργαζομένων στις 31/12/2022.<br> Τότε η <b>Ημερoμηνία Υπολογισμού είναι 31/12/20xx/</b> (όπου 20xx το έτος μας π.χ. 2022). </li></ol></div></div>")));
        builder.CloseComponent();
    }

    /// <summary>
    /// This renders a label that contains the text, a question-mark icon and a hover tooltip
    /// showing tooltipMarkup. The tooltip finds its target with the selector "#" + tooltipId, so
    /// every tooltipId has to be unique on the page, or a tooltip could attach to another label's
    /// icon.
    /// </summary>
    private void RenderLabelWithTooltip(RenderTreeBuilder builder, int sequence, string text, string tooltipId, string tooltipMarkup)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "d-flex");
        builder.AddContent(2, text);
        // The tooltipId is placed into the markup without encoding, so callers pass plain literal
        // ids. The same id is given to both the wrapper div and the icon.
        builder.AddMarkupContent(3, $"<div id=\"{tooltipId}\" class=\"ml-1\"><i id=\"{tooltipId}\" class=\"far fa-question-circle text-info\"></i></div>");
        builder.OpenComponent<TelerikTooltip>(4);
        builder.AddAttribute(5, "TargetSelector", "#" + tooltipId);
        builder.AddAttribute(6, "ShowOn", TooltipShowEvent.Hover);
        builder.AddAttribute(7, "Width", "300px");
        builder.AddAttribute(8, "Position", TooltipPosition.Top);
        // The template ignores its context and emits the same fixed markup every time.
        builder.AddAttribute(9, "Template", (RenderFragment<TooltipTemplateContext>)(context => content => content.AddMarkupContent(0, tooltipMarkup)));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// This renders a half-width column with a label and a multi-line text area bound through
    /// setter. Because the label is added as raw markup, it must be plain text or markup that is
    /// safe to insert.
    /// </summary>
    private void RenderTextArea(RenderTreeBuilder builder, int sequence, string label, string rows, string value, Action<string> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group col-md-6");
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenElement(3, "textarea");
        builder.AddAttribute(4, "class", "form-control");
        builder.AddAttribute(5, "style", "white-space: pre-wrap;");
        builder.AddAttribute(6, "rows", rows);
        builder.AddAttribute(7, "value", BindConverter.FormatValue(value));
        // The binder passes the edited string to setter on change. The value argument serves as
        // the binder's current value for formatting.
        builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The method is generic, so the same helper works for DateTime or DateTime? fields.
    /// valueExpression gives the picker the field identity that Blazor form validation uses, and it
    /// must point at the same member that setter assigns.
    /// </summary>
    private void RenderDatePicker<TValue>(RenderTreeBuilder builder, int sequence, TValue value, Action<TValue> setter,
        Expression<Func<TValue>> valueExpression, EventCallback<object>? onChange = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<TValue>>(0);
        builder.AddAttribute(1, "Class", "form-control");
        // OnChange is added only when a callback is given. The skipped sequence number 2 is
        // harmless, because numbers only need to stay in source order.
        if (onChange.HasValue)
        {
            builder.AddAttribute(2, "OnChange", onChange.Value);
        }
        // The pickers are locked once the calculation has been done, so its dates cannot change
        // afterwards.
        builder.AddAttribute(3, "Enabled", !IsYpologismeno);
        builder.AddAttribute(4, "Value", value);
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create(this, setter));
        builder.AddAttribute(6, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// This only records which calculation is pending deletion by copying the current id into
    /// IdToDelete. No deletion happens in this method.
    /// </summary>
    private void OnDeleteClicked(MouseEventArgs e)
    {
        IdToDelete = YpologismosProsopikouId;
    }

    /// <summary>
    /// This is an awaiting wrapper, so the button's callback completes only after
    /// OnAnairesiErgazomenonClicked has finished.
    /// </summary>
    private async Task OnAnairesiErgazomenonButtonClicked()
    {
        await OnAnairesiErgazomenonClicked();
    }

    /// <summary>
    /// This stores the tab index reported by the tab strip, so the chosen tab stays active across
    /// renders.
    /// </summary>
    private void OnActiveTabChanged(int value)
    {
        ActiveTab = value;
    }

}
