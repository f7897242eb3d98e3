/*
 * Renders a sick-leave payroll form as a Blazor component whose markup is built by hand in
 * BuildRenderTree rather than from Razor. The parent passes a DedomenaFormasAstheneiasDto as
 * Model, and every input writes straight back into that same object through its change callbacks,
 * so the parent sees edits without any copy step. OnInitialized runs before the first render and
 * fills the two option lists that the combo boxes bind to. The calendar's day selection drives the
 * day counts, and the editable fields let the user override subsidy figures. The Calculate button
 * hands the edited Model back through OnCalculateClicked, while Return only raises OnCloseClicked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.ExtraFormes;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;

[Layout(typeof(LayoutChooser))]
public class EidikiFormaAstheneias : ComponentBase
{
    /// <summary>
    /// Shared, mutable state: the component reads and writes this object directly, so it must be
    /// non-null before the first render, and EpilegmenesImeresAstheneias and
    /// StoicheiaMisthodosiasAstheneias are enumerated while rendering.
    /// </summary>
    [Parameter]
    public DedomenaFormasAstheneiasDto Model { get; set; }

    /// <summary>
    /// Gates editing: when false the calendar gets IsEditable false, the subsidy and insurance
    /// inputs are disabled and the Calculate button is hidden.
    /// </summary>
    [Parameter]
    public bool IsYpologismosEditable { get; set; }

    /// <summary>
    /// Switches the calendar to the NoAsfaliseis mode and NoAnadromiko modal mode instead of the
    /// Kanoniki and Standard pair.
    /// </summary>
    [Parameter]
    public bool IsYpologismosAstheneiasOromisthiou { get; set; }
    /// <summary>
    /// When true the Calculate button is not rendered at all, leaving only Return.
    /// </summary>
    [Parameter]
    public bool IsAnadromiko { get; set; }

    [Parameter]
    public DateTime CalendarDate { get; set; }
    
    /// <summary>
    /// Raised with the same Model instance the user edited, not a separate object.
    /// </summary>
    [Parameter]
    public EventCallback<DedomenaFormasAstheneiasDto> OnCalculateClicked { get; set; }

    [Parameter] public EventCallback OnCloseClicked { get; set; }

    /// <summary>
    /// Options for the wage-cut combo box; Key holds the enum value and Value its description,
    /// matching the ValueField and TextField set on the combo.
    /// </summary>
    public List<Pair<AstheneiaTroposPerikopisImeromisthiou, string>>
        AstheneiaTropoiPerikopisImeromisthiou { get; set; } = default!;

    public List<Pair<AstheneiaTroposPerikopisEpidmatoAnthigieinis, string>>
        AstheneiaTropoiPerikopisEpidmatoAnthigieinis { get; set; } = default!;

    protected override void OnInitialized()
    {
        // Both lists are built here, before the first BuildRenderTree call, so the combo boxes
        // receive populated data rather than the default.
        AstheneiaTropoiPerikopisImeromisthiou = EnumHelper.GetDescriptionsListEnum<AstheneiaTroposPerikopisImeromisthiou>();
        AstheneiaTropoiPerikopisEpidmatoAnthigieinis = EnumHelper.GetDescriptionsListEnum<AstheneiaTroposPerikopisEpidmatoAnthigieinis>();
    }

    /// <summary>
    /// Handles the Ασφαλιστικά input by hand instead of through a binder so that a user edit also
    /// raises the ModifiedbByUser flag, which the label reads on the next render to show the badge.
    /// Text that does not parse as an int, such as an empty box or 3.5, leaves both the value and
    /// the flag unchanged.
    /// </summary>
    private void OnImeresAsfalisisAstheneiasChanged(ChangeEventArgs e)
    {
        if (int.TryParse(e?.Value?.ToString(), out int daysCount))
        {
            Model.ImeresAsfalisisAstheneias = daysCount;
            Model.ImeresAsfalisisAstheneiasModifiedbByUser = true;
        }
        
    }

    /// <summary>
    /// Sequence numbers are fixed constants in source order so Blazor's diff can match frames
    /// between renders; each must stay unique within this method, and the conditional blocks keep
    /// their own numbers so showing or hiding them does not shift the others. Every OpenElement or
    /// OpenComponent needs its matching Close in nesting order, or the tree is malformed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card mt-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row col-12 mb-1");

        // Calendar column
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-md-4");
        builder.OpenComponent<CalendarImeron>(6);
        // The model's selected-days collection is handed to the calendar, and DaysChanged below
        // recounts it after each change.
        builder.AddAttribute(7, "SelectedDays", Model.EpilegmenesImeresAstheneias);
        builder.AddAttribute(8, "CalendarDate", CalendarDate);
        builder.AddAttribute(9, "Mode", IsYpologismosAstheneiasOromisthiou ? CalendarMode.NoAsfaliseis : CalendarMode.Kanoniki);
        builder.AddAttribute(10, "CalendarModalMode", IsYpologismosAstheneiasOromisthiou ? CalendarModalMode.NoAnadromiko : CalendarModalMode.Standard);
        builder.AddAttribute(11, "IsEditable", IsYpologismosEditable);
        // After a selection change both sick days and subsidised days are reset to the number of
        // selected days, e.g. selecting the 3rd to the 7th gives 5 for each, replacing any manual
        // edit of Ημέρες με Επιδότηση; days without subsidy are left as they were. StateHasChanged
        // redraws the read-only totals.
        builder.AddAttribute(12, "DaysChanged", EventCallback.Factory.Create(this, () =>
        {
            Model.ImeresAstheneias = Model.EpilegmenesImeresAstheneias.Count();
            Model.ImeresMeEpidotisi = Model.EpilegmenesImeresAstheneias.Count();
            StateHasChanged();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // Summary column
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "col-md-4");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "form-group row");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "col-12");
        builder.AddMarkupContent(19, "<label>Ασθένειες Έτους</label>");
        builder.OpenElement(20, "input");
        builder.AddAttribute(21, "class", "form-control");
        builder.AddAttribute(22, "type", "text");
        // The valueless disabled attribute makes these summary boxes read-only in every case,
        // independent of IsYpologismosEditable.
        builder.AddAttribute(23, "disabled");
        builder.AddAttribute(24, "value", Model.ProigoumenesAstheneiesEtous);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "col-12");
        builder.AddMarkupContent(27, "<label>Ημέρες Ασθενίας</label>");
        builder.OpenElement(28, "input");
        builder.AddAttribute(29, "class", "form-control");
        builder.AddAttribute(30, "type", "text");
        builder.AddAttribute(31, "disabled");
        builder.AddAttribute(32, "value", Model.ImeresAstheneias);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "col-12");
        builder.AddMarkupContent(35, "<label>Εργάσιμα Σάββατα</label>");
        builder.OpenElement(36, "input");
        builder.AddAttribute(37, "class", "form-control");
        builder.AddAttribute(38, "type", "text");
        builder.AddAttribute(39, "disabled");
        builder.AddAttribute(40, "value", Model.ErgasimaSavvata);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "col-12");
        builder.AddMarkupContent(43, "<label>Υπολογισμένες Ημέρες Ασφάλισης Μήνα\n                    </label>");
        builder.OpenElement(44, "input");
        builder.AddAttribute(45, "class", "form-control");
        builder.AddAttribute(46, "type", "text");
        builder.AddAttribute(47, "disabled");
        builder.AddAttribute(48, "value", Model.YpologismenesImeresAsfalisisMina);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "form-group col-12");
        // The span class tropos-perikopis in this label is what the tooltip's TargetSelector below
        // attaches to; renaming one without the other detaches the tooltip.
        builder.AddMarkupContent(51, "<label class=\"d-flex align-items-center\">\n                        Τρόπος Περικοπής Ημερομισθίου σε Ασθένεια\n                        <span class=\"ml-1 tropos-perikopis\"><i class=\"fa-regular fa-circle-question\"></i></span></label>");
        // The template explains the per-interval cut mode: with sick days 1, 2 and 15 to 18 in one
        // month, the two runs count as separate intervals, so days 1, 2 and 15, 16, 17 are cut. It
        // is a separate fragment, so its sequence numbering restarts at 0.
        RenderFragment<TooltipTemplateContext> troposPerikopisTemplate = context => tooltipBuilder =>
        {
            tooltipBuilder.AddMarkupContent(0, "<p>\n                                Εάν επιλέξετε Τρόπο Περικοπής \"Τρείς πρώτες ημέρες κάθε διαστήματος κάθε κατάστασης\" τότε αν για παράδειγμα\n                                μέσα σε έναν μήνα έχουμε ασθένεια στις ημέρες 1,2 και μετά 15,16,17,18 τότε θα γίνει περικοπή στις ημέρες 1,2 και\n                                15,16,17 καθώς θα τις λαμβάνουμε σαν ξεχωριστά διαστήματα μέσα στον μήνα.\n                            </p>");
        };
        builder.OpenComponent<TelerikTooltip>(52);
        builder.AddAttribute(53, "TargetSelector", "span.tropos-perikopis");
        builder.AddAttribute(54, "Width", "400px");
        builder.AddAttribute(55, "Template", troposPerikopisTemplate);
        builder.CloseComponent();

        // Value, ValueChanged and ValueExpression together are the hand-written form of two-way
        // binding to Model.TroposPerikopisImeromisthiou; the expression identifies the bound field
        // to the Telerik component.
        Expression<Func<AstheneiaTroposPerikopisImeromisthiou>> troposPerikopisImeromisthiouExpression = () => Model.TroposPerikopisImeromisthiou;
        builder.OpenComponent<TelerikComboBox<Pair<AstheneiaTroposPerikopisImeromisthiou, string>, AstheneiaTroposPerikopisImeromisthiou>>(56);
        builder.AddAttribute(57, "CssClass", "w-100");
        builder.AddAttribute(58, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(59, "Data", AstheneiaTropoiPerikopisImeromisthiou);
        builder.AddAttribute(60, "TextField", "Value");
        builder.AddAttribute(61, "ValueField", "Key");
        builder.AddAttribute(62, "Placeholder", "Επιλογή...");
        // With AllowCustom false only listed enum values can be selected; typed text just filters
        // them by substring.
        builder.AddAttribute(63, "AllowCustom", false);
        builder.AddAttribute(64, "Filterable", true);
        builder.AddAttribute(65, "Value", Model.TroposPerikopisImeromisthiou);
        builder.AddAttribute(66, "ValueChanged", EventCallback.Factory.Create<AstheneiaTroposPerikopisImeromisthiou>(this, value => Model.TroposPerikopisImeromisthiou = value));
        builder.AddAttribute(67, "ValueExpression", troposPerikopisImeromisthiouExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // Subsidy column
        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "col-md-4 ");
        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "form-group row");

        builder.OpenElement(72, "div");
        builder.AddAttribute(73, "class", "col-12");
        builder.AddMarkupContent(74, "<label>Ποσό Επιδότησης ΙΚΑ</label>");
        // Same three-part binding as the combo box, here writing the subsidy amount into the model
        // with two decimals shown.
        Expression<Func<decimal>> posoEpidotisisIkaExpression = () => Model.PosoEpidotisisIka;
        builder.OpenComponent<TelerikNumericTextBox<decimal>>(75);
        builder.AddAttribute(76, "Decimals", 2);
        builder.AddAttribute(77, "CssClass", "w-100");
        builder.AddAttribute(78, "Enabled", IsYpologismosEditable);
        builder.AddAttribute(79, "Value", Model.PosoEpidotisisIka);
        builder.AddAttribute(80, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.PosoEpidotisisIka = value));
        builder.AddAttribute(81, "ValueExpression", posoEpidotisisIkaExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "col-12");
        builder.AddMarkupContent(84, "<label>Ημέρες με Επιδότηση</label>");
        builder.OpenElement(85, "input");
        builder.AddAttribute(86, "class", "form-control");
        builder.AddAttribute(87, "type", "number");
        builder.AddAttribute(88, "disabled", !IsYpologismosEditable);
        // Formatting and parsing both use the invariant culture, so the number text round-trips
        // the same way whatever the current culture is.
        builder.AddAttribute(89, "value", BindConverter.FormatValue(Model.ImeresMeEpidotisi, CultureInfo.InvariantCulture));
        builder.AddAttribute(90, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresMeEpidotisi = value, Model.ImeresMeEpidotisi, CultureInfo.InvariantCulture));
        // Tells the renderer that the onchange binder updates the value attribute, so the next
        // diff keeps the DOM value consistent with the model.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(91, "div");
        builder.AddAttribute(92, "class", "col-12");
        builder.AddMarkupContent(93, "<label>Ημέρες χωρίς Επιδότηση</label>");
        builder.OpenElement(94, "input");
        builder.AddAttribute(95, "class", "form-control");
        builder.AddAttribute(96, "type", "number");
        builder.AddAttribute(97, "disabled", !IsYpologismosEditable);
        builder.AddAttribute(98, "value", BindConverter.FormatValue(Model.ImeresXorisEpidotisi, CultureInfo.InvariantCulture));
        // Unlike subsidised days, this count is not recalculated from the calendar in this
        // component; it changes only through this input.
        builder.AddAttribute(99, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresXorisEpidotisi = value, Model.ImeresXorisEpidotisi, CultureInfo.InvariantCulture));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(100, "div");
        builder.AddAttribute(101, "class", "col-12");
        builder.OpenElement(102, "label");
        builder.AddMarkupContent(103, "Ασφαλιστικά\n");
        // The badge stays once shown because nothing in this component clears the flag.
        if (Model.ImeresAsfalisisAstheneiasModifiedbByUser)
        {
            builder.AddMarkupContent(104, "<span class=\"badge badge-light mx-1\"><i class=\"fa-solid fa-user-pen\"></i>\n                                <strong>Τροποποιημένο απο Χρήστη</strong></span>");
        }
        builder.CloseElement();
        builder.OpenElement(105, "input");
        builder.AddAttribute(106, "class", "form-control");
        builder.AddAttribute(107, "type", "number");
        // The value is written one-way and updated through the manual handler above, without the
        // invariant-culture formatting used by the other number boxes.
        builder.AddAttribute(108, "value", Model.ImeresAsfalisisAstheneias);
        builder.AddAttribute(109, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnImeresAsfalisisAstheneiasChanged));
        builder.AddAttribute(110, "disabled", !IsYpologismosEditable);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(111, "div");
        builder.AddAttribute(112, "class", "form-group col-12");
        builder.AddMarkupContent(113, "<label class=\"d-flex align-items-center\">\n                        Τρόπος Περικοπής Επιδόματος Ανθυγιεινής\n                    </label>");
        Expression<Func<AstheneiaTroposPerikopisEpidmatoAnthigieinis>> troposPerikopisEpidmatoExpression = () => Model.TroposPerikopisEpidmatoAnthigieinis;
        builder.OpenComponent<TelerikComboBox<Pair<AstheneiaTroposPerikopisEpidmatoAnthigieinis, string>, AstheneiaTroposPerikopisEpidmatoAnthigieinis>>(114);
        builder.AddAttribute(115, "CssClass", "w-100");
        builder.AddAttribute(116, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(117, "Data", AstheneiaTropoiPerikopisEpidmatoAnthigieinis);
        builder.AddAttribute(118, "TextField", "Value");
        builder.AddAttribute(119, "ValueField", "Key");
        builder.AddAttribute(120, "Placeholder", "Επιλογή...");
        builder.AddAttribute(121, "AllowCustom", false);
        builder.AddAttribute(122, "Filterable", true);
        builder.AddAttribute(123, "Value", Model.TroposPerikopisEpidmatoAnthigieinis);
        builder.AddAttribute(124, "ValueChanged", EventCallback.Factory.Create<AstheneiaTroposPerikopisEpidmatoAnthigieinis>(this, value => Model.TroposPerikopisEpidmatoAnthigieinis = value));
        builder.AddAttribute(125, "ValueExpression", troposPerikopisEpidmatoExpression);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // The note states that the calculation covers every day selected in the calendar, for
        // example 11 selected days for an 11-day calculation.
        builder.AddMarkupContent(126, "<div class=\"col-12\"><p>\n                Θα γίνει υπολογισμός σε όλες τις ημέρες που θα επιλέξετε στο ημερολόγιο.\n                (π.χ. αν θέλετε να υπολογίσετε για 11 μέρες, πρέπει να υπάρχουν 11 μέρες επιλεγμένες στο ημερολόγιο.)\n            </p></div>");

        builder.CloseElement();
        builder.CloseElement();

        // The calculated payroll items list appears only when the model already holds items; Any()
        // needs the collection to be non-null.
        if (Model.StoicheiaMisthodosiasAstheneias.Any())
        {
            builder.OpenComponent<YpologismenoStoicheioMisthodosiasList<YpologismenoStoicheioMisthodosiasExtendedDto>>(127);
            builder.AddAttribute(128, "Model", Model.StoicheiaMisthodosiasAstheneias);
            builder.AddAttribute(129, "IsYpologismosEditable", IsYpologismosEditable);
            builder.CloseComponent();
        }

        builder.OpenElement(130, "div");
        builder.AddAttribute(131, "class", "col-12 d-flex justify-content-center align-items-center");
        builder.OpenElement(132, "button");
        builder.AddAttribute(133, "class", "btn btn-primary my-0 mr-1");
        builder.AddAttribute(134, "type", "button");
        // Return is always rendered and only raises OnCloseClicked; edits already written into
        // Model stay there because nothing here reverts them.
        builder.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnCloseClicked.InvokeAsync()));
        builder.AddMarkupContent(136, "<i class=\"fas fa-chevron-left\"></i> Επιστροφή\n");
        builder.CloseElement();
        // Retroactive forms get no Calculate button at all, while a non-editable form keeps the
        // button in the DOM but hidden.
        if (!IsAnadromiko)
        {
            builder.OpenElement(137, "button");
            builder.AddAttribute(138, "class", "btn btn-primary my-0 mr-1");
            builder.AddAttribute(139, "type", "button");
            builder.AddAttribute(140, "hidden", !IsYpologismosEditable);
            // Passes Model itself, so the parent receives every field changed by the inputs above.
            builder.AddAttribute(141, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnCalculateClicked.InvokeAsync(Model)));
            builder.AddMarkupContent(142, "<i class=\"fas fa-calculator\"></i> Υπολογισμός\n");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

}
