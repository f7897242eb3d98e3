/*
 * Renders the edit form for one prior-service record. The markup is built by hand with a
 * RenderTreeBuilder, plain inputs and Telerik components. Every input reads its value from
 * ProypiresiesStateService.toAddDto (mostly its Model) and writes user changes straight back into
 * it, so the service owns all form state and the component keeps none between renders. Two
 * conditional alerts offer conversions when the service reports a mismatch. The service's
 * calculation and save handlers are wired to buttons, and a document upload panel appears once the
 * record has an Id above zero. While toAddDto is null, only an empty scrolling div is drawn.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies
{
    /// <summary>
    /// Declares LayoutChooser as the layout. Blazor applies it only when this component is rendered
    /// as a routed page; when the component is embedded as a child, the attribute has no effect.
    /// </summary>
    [Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class ProipiresiaDetail : ComponentBase
    {
        /// <summary>
        /// Supplied by the parent rather than injected. It must be non-null before the first
        /// render, because BuildRenderTree dereferences it before any other check. Every flag,
        /// lookup list, handler and the edited record are read from this one instance, so passing a
        /// different instance swaps the whole form's backing data.
        /// </summary>
        [Parameter] public ProypiresiesStateService ProypiresiesStateService { get; set; }

        /// <summary>
        /// Document list passed unchanged to UploadEggrafa. That component is rendered only when
        /// the record's Id is above zero, so for unsaved records this value is not used. The
        /// component never modifies or replaces the list itself; changes reported by the uploader
        /// are forwarded to the service instead.
        /// </summary>
        [Parameter]
        public List<ErgazomenosEggrafoListDto> EggrafaProipiresias { get; set; }

        /// <summary>
        /// Each frame gets a literal sequence number that Blazor uses to match frames between
        /// renders. The numbers rise in source order, and each conditional block owns its own
        /// range, so a block that appears or disappears between renders is diffed without
        /// disturbing its neighbours. A new frame needs a number that keeps this ascending order
        /// and is not used elsewhere in the method. Every Open call must be matched by a Close
        /// inside the same branch, or the tree becomes unbalanced.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This container is opened before the null check and closed after it, so a null
            // toAddDto still produces a valid, empty scrolling div.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "overflow-auto");
            // Everything below dereferences toAddDto.Model without further checks. The guard
            // covers only toAddDto, so Model must already be set whenever toAddDto is non-null.
            if (ProypiresiesStateService.toAddDto != null)
            {
                // Computed once per render and reused throughout the form. It sets column widths
                // and chooses the fields: when true, Thesi and ProelefsiProypiresias are shown,
                // the responsibility-position combo replaces the ongoing-to-today switch, and the
                // reason label loses its qualifying phrase.
                bool diplomatikoEidosImemra = ProypiresiesStateService.toAddDto.Model.EidosProypiresias == EidosProypiresias.DiplomatikosEidosImemra;

                // The employment-type panel needs both the mismatch flag and a contract to compare
                // with. If the flag is false but TeleutaiaEnergiSymvasi is null, no panel appears.
                // The date row further down still hides its calculation buttons in that case,
                // because that check uses the flag alone.
                if (!ProypiresiesStateService.IsEidosSymvasisMatch && ProypiresiesStateService.TeleutaiaEnergiSymvasi is not null)
                {
                    // The role attribute lets assistive technology announce the warning when the
                    // panel appears.
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "alert alert-danger");
                    builder.AddAttribute(4, "role", "alert");
                    builder.AddMarkupContent(5, "<p>Το Είδος Απασχόλησης της Προϋπηρεσίας δεν ταιριάζει με το Είδος Απασχόλησης της Τελευταίας/Ενεργής Ημερολογιακά Σύμβασης.</p>\r\n                ");
                    builder.OpenElement(6, "p");
                    builder.AddMarkupContent(7, "Πρέπει να κάνετε ξανά υπολογισμό από ");
                    // The from and to types are the record's EidosApascholisis and the contract's,
                    // shown through EnumHelper.GetDescription rather than as raw enum names.
                    builder.AddContent(8, EnumHelper.GetDescription(ProypiresiesStateService.toAddDto.Model.EidosApascholisis));
                    builder.AddMarkupContent(9, " σε ");
                    builder.AddContent(10, EnumHelper.GetDescription(ProypiresiesStateService.TeleutaiaEnergiSymvasi.EidosApascholisis));
                    builder.AddContent(11, ".");
                    builder.CloseElement();
                    builder.AddMarkupContent(12, "\r\n                ");
                    // The conversion itself runs in the service's OnCalcClicked; this text is only
                    // static guidance shown above the inputs.
                    builder.AddMarkupContent(13, "<p>Προτεραιότητα στην μετατροπή έχουν οι Συνολικές Ημέρες.</p>\r\n\r\n                ");
                    builder.OpenElement(14, "div");
                    builder.AddAttribute(15, "class", "col-12 form-group align-items-end row p-0");
                    builder.OpenElement(16, "div");
                    builder.AddAttribute(17, "class", "col-3");
                    builder.OpenElement(18, "label");
                    // The icon's id is the tooltip's anchor; the TargetSelector below must match
                    // it exactly, including the leading '#'.
                    builder.AddMarkupContent(19, "\r\n                            Ώρες Απασχόλησης Πριν\r\n\t\t\t\t\t        <i id=\"oresApascholisisPrinInfoToolTip\" class=\"far fa-question-circle text-info\"></i>\r\n\t\t\t\t\t        ");
                    builder.OpenComponent<TelerikTooltip>(20);
                    builder.AddAttribute(21, "TargetSelector", "#oresApascholisisPrinInfoToolTip");
                    builder.AddAttribute(22, "ShowOn", TooltipShowEvent.Hover);
                    builder.AddAttribute(23, "Width", "300px");
                    builder.AddAttribute(24, "Position", TooltipPosition.Bottom);
                    // The template ignores its context and always shows the same
                    // decimal-to-minutes table: a fraction of ,5 stands for 30 minutes and ,25 for
                    // 15.
                    builder.AddAttribute(25, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    {
                        tooltipBuilder.AddMarkupContent(26, "<div><h6>Αντιστοίχιση δεκαδικών Ώρας σε λεπτα</h6>\r\n\r\n                                        <ul><li>*,5 -> 30'</li>\r\n                                            <li>*,25 -> 15'</li></ul></div>");
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(27, "\r\n                        ");
                    // Hours before conversion. The value cannot go below 0, and the spinner moves
                    // in 0.5 steps, which is 30 minutes per the tooltip. Two decimals are kept and
                    // shown, so a value such as 7.25 (7 hours 15 minutes) can still be typed by
                    // hand.
                    builder.OpenComponent<TelerikNumericTextBox<decimal>>(28);
                    builder.AddAttribute(29, "Min", 0m);
                    builder.AddAttribute(30, "Step", 0.5m);
                    builder.AddAttribute(31, "Decimals", 2);
                    builder.AddAttribute(32, "Format", "N2");
                    builder.AddAttribute(33, "Value", ProypiresiesStateService.toAddDto.Model.OresApascholisisPrin);
                    // Writes straight into the model. Creating the callback with this as receiver
                    // makes the component re-render after each change, so dependent text updates
                    // immediately.
                    builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => ProypiresiesStateService.toAddDto.Model.OresApascholisisPrin = value));
                    // ValueExpression names the bound property for Telerik's two-way binding and
                    // for any validation tied to that field; it must point at the same member as
                    // Value and ValueChanged.
                    builder.AddAttribute(35, "ValueExpression", (Expression<Func<decimal>>)(() => ProypiresiesStateService.toAddDto.Model.OresApascholisisPrin));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(36, "\r\n                    ");
                    builder.OpenElement(37, "div");
                    builder.AddAttribute(38, "class", "col-3");
                    builder.OpenElement(39, "label");
                    // The hours-after field repeats the first field's label, tooltip and limits,
                    // with its own icon id so each tooltip anchors to its own icon.
                    builder.AddMarkupContent(40, "\r\n                            Ώρες Απασχόλησης Μετά\r\n                            <i id=\"oresApascholisisMetaInfoToolTip\" class=\"far fa-question-circle text-info\"></i>\r\n\t\t\t\t\t        ");
                    builder.OpenComponent<TelerikTooltip>(41);
                    builder.AddAttribute(42, "TargetSelector", "#oresApascholisisMetaInfoToolTip");
                    builder.AddAttribute(43, "ShowOn", TooltipShowEvent.Hover);
                    builder.AddAttribute(44, "Width", "300px");
                    builder.AddAttribute(45, "Position", TooltipPosition.Bottom);
                    builder.AddAttribute(46, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    {
                        tooltipBuilder.AddMarkupContent(47, "<div><h6>Αντιστοίχιση δεκαδικών Ώρας σε Λεπτά</h6>\r\n\r\n                                        <ul><li>*,5 -> 30'</li>\r\n                                            <li>*,25 -> 15'</li></ul></div>");
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(48, "\r\n                        ");
                    // Hours after conversion, with the same minimum, step and two-decimal format
                    // as the hours-before field, so both sides of the conversion use one unit.
                    builder.OpenComponent<TelerikNumericTextBox<decimal>>(49);
                    builder.AddAttribute(50, "Min", 0m);
                    builder.AddAttribute(51, "Step", 0.5m);
                    builder.AddAttribute(52, "Decimals", 2);
                    builder.AddAttribute(53, "Format", "N2");
                    builder.AddAttribute(54, "Value", ProypiresiesStateService.toAddDto.Model.OresApascholisisMeta);
                    builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => ProypiresiesStateService.toAddDto.Model.OresApascholisisMeta = value));
                    builder.AddAttribute(56, "ValueExpression", (Expression<Func<decimal>>)(() => ProypiresiesStateService.toAddDto.Model.OresApascholisisMeta));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(57, "\r\n\r\n                    ");
                    // The button is type=button, so a click never submits an enclosing form; it
                    // only runs the handler.
                    builder.OpenElement(58, "button");
                    builder.AddAttribute(59, "type", "button");
                    builder.AddAttribute(60, "class", "col-2 btn btn-primary m-0");
                    // Runs the service's conversion with false as its single argument. Any state
                    // the service changes is shown by the re-render this callback triggers.
                    builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProypiresiesStateService.OnCalcClicked(false)));
                    builder.AddMarkupContent(62, "\r\n                        Μετατροπή\r\n                    ");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // This panel is independent of the employment-type panel, so both can appear in
                // the same render when both checks fail.
                if (!ProypiresiesStateService.IsImeresErgasiasMatch)
                {
                    builder.OpenElement(63, "div");
                    builder.AddAttribute(64, "class", "alert alert-danger");
                    builder.AddAttribute(65, "role", "alert");
                    builder.AddMarkupContent(66, "<p>Οι Ημέρες Εργασίας της Προϋπηρεσίας δεν ταιριάζουν με τις Ημέρες Εργασίας του Είδους Σύμβασης της Τελευταίας/Ενεργής Ημερολογιακά Σύμβασης.</p>\r\n                ");
                    builder.OpenElement(67, "p");
                    builder.AddMarkupContent(68, "Πρέπει να κάνετε ξανά υπολογισμό από ");
                    // The message reads as "from X to Y working days". X is the record's current
                    // ImeresErgasias and Y is the service's ImeresErgasiasMeVasiToEidosSymvasis,
                    // so with 5 and 6 it asks for a recalculation from 5 to 6.
                    builder.AddContent(69, ProypiresiesStateService.toAddDto.Model.ImeresErgasias);
                    builder.AddMarkupContent(70, " ημέρες εργασίας σε ");
                    builder.AddContent(71, ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis);
                    builder.AddMarkupContent(72, " ημέρες εργασίας.");
                    builder.CloseElement();
                    builder.AddMarkupContent(73, "\r\n\r\n\r\n                ");
                    builder.OpenElement(74, "div");
                    builder.AddAttribute(75, "class", "col-12 form-group align-items-end row p-0");
                    builder.OpenElement(76, "div");
                    builder.AddAttribute(77, "class", "col-3");
                    builder.AddMarkupContent(78, "<label>Ημέρες Εργασίας Πριν</label>\r\n                        ");
                    builder.OpenElement(79, "input");
                    builder.AddAttribute(80, "class", "form-control");
                    builder.AddAttribute(81, "type", "number");
                    // Number inputs format and parse with the invariant culture. This matches the
                    // dot decimal form that browsers use for type=number, so values round-trip
                    // whatever the app's current culture.
                    builder.AddAttribute(82, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.ImeresErgasias, CultureInfo.InvariantCulture));
                    builder.AddAttribute(83, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.ImeresErgasias = value, ProypiresiesStateService.toAddDto.Model.ImeresErgasias, CultureInfo.InvariantCulture));
                    // Tells the renderer that the onchange handler updates this element's value
                    // attribute. Without it, the diff could treat the user's typed value as stale
                    // and overwrite it.
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(84, "\r\n                    ");
                    builder.OpenElement(85, "div");
                    builder.AddAttribute(86, "class", "col-3");
                    builder.AddMarkupContent(87, "<label>Ημέρες Εργασίας Μετά</label>\r\n                        ");
                    builder.OpenElement(88, "input");
                    builder.AddAttribute(89, "class", "form-control");
                    builder.AddAttribute(90, "type", "number");
                    // The target value lives on the service, not on the record. Editing it changes
                    // the alert text and what the button below applies, but leaves the record
                    // untouched until that button is pressed.
                    builder.AddAttribute(91, "value", BindConverter.FormatValue(ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis, CultureInfo.InvariantCulture));
                    builder.AddAttribute(92, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis = value, ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis, CultureInfo.InvariantCulture));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(93, "\r\n\r\n                    ");
                    // This button is also type=button, so it runs its handler without triggering a
                    // form submit.
                    builder.OpenElement(94, "button");
                    builder.AddAttribute(95, "type", "button");
                    builder.AddAttribute(96, "class", "col-2 btn btn-primary m-0");
                    builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        // The model is overwritten before saving so the saved record carries the
                        // converted working days. Reversing the two steps would save the old
                        // value.
                        ProypiresiesStateService.toAddDto.Model.ImeresErgasias = ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis;

                        // The conversion saves immediately through the same handler as the main
                        // save button. This differs from the employment-type panel, whose button
                        // only recalculates.
                        await ProypiresiesStateService.OnSaveClicked();
                    }));
                    builder.AddMarkupContent(98, "\r\n                        Μετατροπή\r\n                    ");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "col-12 form-group row");
                // Id 0 marks a record that has not been saved yet. Only then is the note shown
                // that the employment type is taken from the active contract, or from the most
                // recent one by date when none is active.
                if (ProypiresiesStateService.toAddDto.Model.Id == 0)
                {
                    builder.AddMarkupContent(101, "<div class=\"col-12 my-2\"><div class=\"alert alert-dark\" role=\"alert\">\r\n                        Το Είδος Απασχόλησης αντλέιται αυτόματα απο την Ενεργή Σύμβαση. Στην περίπτωση που δεν υπάρχει ενεργή σύμβαση λαμβάνετε υπόψην η πιο πρόσφατη ημερολογιακά.\r\n                    </div></div>");
                }

                builder.OpenElement(102, "div");
                // Bootstrap's grid has 12 columns per row. For diplomatic records, the description
                // takes a full row, then fields pair as 6 + 6 (Thesi with EidosApascholisis,
                // ProelefsiProypiresias with the reason). Otherwise, description and
                // EidosApascholisis share a row as 6 + 6, and the reason field takes all 12.
                builder.AddAttribute(103, "class", (diplomatikoEidosImemra ? "col-12" : "col-6") + " mb-2");
                builder.AddMarkupContent(104, "<label>Περιγραφή</label>\r\n                ");
                builder.OpenElement(105, "input");
                builder.AddAttribute(106, "class", "form-control");
                builder.AddAttribute(107, "type", "text");
                // Text inputs bind strings, so they are formatted and parsed without a culture
                // argument, unlike the number inputs.
                builder.AddAttribute(108, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.Perigrafi));
                builder.AddAttribute(109, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.Perigrafi = value, ProypiresiesStateService.toAddDto.Model.Perigrafi));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                if (diplomatikoEidosImemra)
                {
                    builder.OpenElement(110, "div");
                    builder.AddAttribute(111, "class", "col-6 mb-2");
                    builder.AddMarkupContent(112, "<label>Θέση</label>\r\n                    ");
                    builder.OpenElement(113, "input");
                    builder.AddAttribute(114, "class", "form-control");
                    builder.AddAttribute(115, "type", "text");
                    builder.AddAttribute(116, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.Thesi));
                    builder.AddAttribute(117, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.Thesi = value, ProypiresiesStateService.toAddDto.Model.Thesi));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(118, "div");
                builder.AddAttribute(119, "class", "col-6 mb-2");
                builder.AddMarkupContent(120, "<label>Είδος Απασχόλησης</label>\r\n                ");
                // Options are Key/Value pairs whose int Key is bound to the EidosApascholisis
                // enum. With AllowCustom false, typed text never becomes a value, so only listed
                // types can be chosen.
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, EidosApascholisis>>(121);
                builder.AddAttribute(122, "Data", ProypiresiesStateService.EidiApascholisis);
                // Filtering matches any part of the option text, not just its start.
                builder.AddAttribute(123, "Filterable", true);
                builder.AddAttribute(124, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(125, "Placeholder", "Επιλογή...");
                builder.AddAttribute(126, "ValueField", "Key");
                builder.AddAttribute(127, "TextField", "Value");
                builder.AddAttribute(128, "Class", "w-100");
                builder.AddAttribute(129, "AllowCustom", false);
                builder.AddAttribute(130, "Value", ProypiresiesStateService.toAddDto.Model.EidosApascholisis);
                builder.AddAttribute(131, "ValueChanged", EventCallback.Factory.Create<EidosApascholisis>(this, value => ProypiresiesStateService.toAddDto.Model.EidosApascholisis = value));
                builder.AddAttribute(132, "ValueExpression", (Expression<Func<EidosApascholisis>>)(() => ProypiresiesStateService.toAddDto.Model.EidosApascholisis));
                builder.CloseComponent();
                builder.CloseElement();

                if (diplomatikoEidosImemra)
                {
                    builder.OpenElement(133, "div");
                    builder.AddAttribute(134, "class", "col-6 mb-2");
                    builder.AddMarkupContent(135, "<label>Προέλευση Προϋπηρεσίας</label>\r\n                    ");
                    // Only diplomatic records show the origin selector. Its options come from
                    // ProelefsisProypiresias.
                    builder.OpenComponent<TelerikComboBox<Pair<int, string>, ProelefsiProypiresias>>(136);
                    builder.AddAttribute(137, "Data", ProypiresiesStateService.ProelefsisProypiresias);
                    builder.AddAttribute(138, "Filterable", true);
                    builder.AddAttribute(139, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(140, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(141, "ValueField", "Key");
                    builder.AddAttribute(142, "TextField", "Value");
                    builder.AddAttribute(143, "Class", "w-100");
                    // The origin is bound on toAddDto itself rather than on its Model, unlike most
                    // fields in this form.
                    builder.AddAttribute(144, "Value", ProypiresiesStateService.toAddDto.ProelefsiProypiresias);
                    builder.AddAttribute(145, "ValueChanged", EventCallback.Factory.Create<ProelefsiProypiresias>(this, value => ProypiresiesStateService.toAddDto.ProelefsiProypiresias = value));
                    builder.AddAttribute(146, "ValueExpression", (Expression<Func<ProelefsiProypiresias>>)(() => ProypiresiesStateService.toAddDto.ProelefsiProypiresias));
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                builder.OpenElement(147, "div");
                builder.AddAttribute(148, "class", (diplomatikoEidosImemra ? "col-6" : "col-12") + " mb-2");
                builder.OpenElement(149, "label");
                builder.AddMarkupContent(150, "Αιτιολογία ");
                // Non-diplomatic records get an extra qualifying phrase in the label; diplomatic
                // records get an empty string, leaving the label's two fixed parts.
                builder.AddContent(151, !diplomatikoEidosImemra ? "Μη Προσμετρηθείσας" : "");
                builder.AddMarkupContent(152, " Προϋπηρεσίας");
                builder.CloseElement();
                builder.AddMarkupContent(153, "\r\n                ");
                // Reason options are DTOs, with Id as the value and Perigrafi as the shown text.
                // The bound Id is nullable, so clearing the box stores null.
                builder.OpenComponent<TelerikComboBox<AitiologiaProypiresiasDto, int?>>(154);
                builder.AddAttribute(155, "Data", ProypiresiesStateService.AitiologiesProipiresiasDropdown);
                builder.AddAttribute(156, "Filterable", true);
                builder.AddAttribute(157, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(158, "Placeholder", "Επιλογή...");
                builder.AddAttribute(159, "ValueField", "Id");
                builder.AddAttribute(160, "TextField", "Perigrafi");
                builder.AddAttribute(161, "Class", "w-100");
                builder.AddAttribute(162, "Value", ProypiresiesStateService.toAddDto.Model.AitiologiaProypiresiasId);
                builder.AddAttribute(163, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ProypiresiesStateService.toAddDto.Model.AitiologiaProypiresiasId = value));
                builder.AddAttribute(164, "ValueExpression", (Expression<Func<int?>>)(() => ProypiresiesStateService.toAddDto.Model.AitiologiaProypiresiasId));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(165, "\r\n            ");
                builder.OpenElement(166, "div");
                builder.AddAttribute(167, "class", "col-6 mb-2");
                builder.AddMarkupContent(168, "<label>Ημ/νία Απόφασης Αρμοδίου Οργάνου</label>\r\n                ");
                // The decision date is nullable and may stay empty; the picker writes null back
                // when it is cleared.
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(169);
                builder.AddAttribute(170, "Class", "form-control");
                builder.AddAttribute(171, "Value", ProypiresiesStateService.toAddDto.Model.ImerominiaApofasisYpiresiakou);
                builder.AddAttribute(172, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ProypiresiesStateService.toAddDto.Model.ImerominiaApofasisYpiresiakou = value));
                builder.AddAttribute(173, "ValueExpression", (Expression<Func<DateTime?>>)(() => ProypiresiesStateService.toAddDto.Model.ImerominiaApofasisYpiresiakou));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(174, "\r\n            ");
                builder.OpenElement(175, "div");
                builder.AddAttribute(176, "class", "col-6 mb-2");
                builder.AddMarkupContent(177, "<label>Αριθμός Απόφασης Αρμοδίου Οργάνου</label>\r\n                ");
                builder.OpenElement(178, "input");
                builder.AddAttribute(179, "class", "form-control");
                builder.AddAttribute(180, "type", "text");
                builder.AddAttribute(181, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.ArithmosApofasisYpiresiakou));
                builder.AddAttribute(182, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.ArithmosApofasisYpiresiakou = value, ProypiresiesStateService.toAddDto.Model.ArithmosApofasisYpiresiakou));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(183, "\r\n            ");
                builder.OpenElement(184, "div");
                builder.AddAttribute(185, "class", "col-6 mb-2");
                builder.OpenElement(186, "div");
                builder.AddAttribute(187, "class", "row");
                builder.OpenElement(188, "div");
                builder.AddAttribute(189, "class", "col d-flex flex-column");
                builder.AddMarkupContent(190, "<label>Ημ/νία Ισχύος Από</label>\r\n                        ");
                // The validity start date. Per the tooltip beside the switch, the ongoing-to-today
                // switch needs this date to be filled.
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(191);
                builder.AddAttribute(192, "Class", "form-control");
                builder.AddAttribute(193, "Value", ProypiresiesStateService.toAddDto.Model.IschysApo);
                builder.AddAttribute(194, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ProypiresiesStateService.toAddDto.Model.IschysApo = value));
                builder.AddAttribute(195, "ValueExpression", (Expression<Func<DateTime?>>)(() => ProypiresiesStateService.toAddDto.Model.IschysApo));
                builder.CloseComponent();
                builder.CloseElement();

                // Exactly one of two controls fills the column beside IschysApo. Non-diplomatic
                // records get the ongoing-to-today switch; diplomatic records get the
                // responsibility-position combo.
                if (!diplomatikoEidosImemra)
                {
                    builder.OpenElement(196, "div");
                    builder.AddAttribute(197, "class", "col d-flex flex-column");
                    builder.OpenElement(198, "label");
                    builder.AddMarkupContent(199, "\r\n                                Είναι εξελισσόμενη στο σήμερα\r\n                                ");
                    builder.AddMarkupContent(200, "<span id=\"infoToolTipInfo\" class=\"ml-1\"><i class=\"far fa-question-circle\"></i></span>\r\n                                ");
                    builder.OpenComponent<TelerikTooltip>(201);
                    builder.AddAttribute(202, "TargetSelector", "#infoToolTipInfo");
                    // This tooltip opens on click, unlike the hour tooltips above, which open on
                    // hover.
                    builder.AddAttribute(203, "ShowOn", TooltipShowEvent.Click);
                    builder.AddAttribute(204, "Width", "300px");
                    builder.AddAttribute(205, "Position", TooltipPosition.Bottom);
                    builder.AddAttribute(206, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    {
                        // The tooltip explains that the switch needs the validity start date and
                        // gives a worked case in which only the days elapsed so far are counted.
                        tooltipBuilder.AddMarkupContent(207, "<p>\r\n                                            Για να λειρτουργήσει πρέπει να είναι συμπληρωμένο το \"Ημ/νία Ισχύος Από\". \r\n                                            π.χ. Εαν έχουμε μια περίπτωση με 1 έτος μη προσμετρηθείσας, με \"Ημ/νία Ισχύος Από\" στις 1/1/2023 και σήμερα είναι 15/1/2023 θα μας μετρήσει μόνο 15 μέρες.\r\n                                        </p>");
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(208, "\r\n                            ");
                    builder.OpenComponent<TelerikSwitch<bool>>(209);
                    builder.AddAttribute(210, "Class", "mt-2 float-right");
                    builder.AddAttribute(211, "OnLabel", "ΝΑΙ");
                    builder.AddAttribute(212, "OffLabel", "ΟΧΙ");
                    // The switch stores only the boolean on the model. How the day count is
                    // affected is decided by whatever reads EinaiEkselisomeniStoSimera.
                    builder.AddAttribute(213, "Value", ProypiresiesStateService.toAddDto.Model.EinaiEkselisomeniStoSimera);
                    builder.AddAttribute(214, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.EinaiEkselisomeniStoSimera = value));
                    builder.AddAttribute(215, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.EinaiEkselisomeniStoSimera));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(216, "div");
                    builder.AddAttribute(217, "class", "col");
                    builder.OpenElement(218, "div");
                    builder.AddAttribute(219, "class", "d-flex align-items-center justify-content-between");
                    builder.AddMarkupContent(220, "<label>Μοριοδοτούμενη Θέση Ευθύνης</label>\r\n                                ");
                    builder.AddMarkupContent(221, "<span id=\"MoriodotoumeniThesiEfthinisIdoolTip\" class=\"text-info ml-1\"><i id=\"MoriodotoumeniThesiEfthinisIdoolTip\" class=\"far fa-question-circle\"></i></span>\r\n                                ");
                    builder.OpenComponent<TelerikTooltip>(222);
                    builder.AddAttribute(223, "TargetSelector", "#MoriodotoumeniThesiEfthinisIdoolTip");
                    builder.AddAttribute(224, "ShowOn", TooltipShowEvent.Click);
                    builder.AddAttribute(225, "Width", "300px");
                    // This tooltip opens above its icon rather than below it.
                    builder.AddAttribute(226, "Position", TooltipPosition.Top);
                    builder.AddAttribute(227, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                    {
                        tooltipBuilder.AddMarkupContent(228, "<p>Αν συμπληρωθεί θέση ευθύνης θα την λάβουμε υπ όψην μας στη μοριοδότηση.</p>");
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(229, "\r\n                            ");
                    // Unit types supply Id and Perigrafi. MoriodotoumeniThesiEfthinisId is
                    // nullable, so leaving the box empty stores null.
                    builder.OpenComponent<TelerikComboBox<EidosMonadasDto, int?>>(230);
                    builder.AddAttribute(231, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(232, "Data", ProypiresiesStateService.EidiMonadas);
                    builder.AddAttribute(233, "TextField", "Perigrafi");
                    builder.AddAttribute(234, "ValueField", "Id");
                    builder.AddAttribute(235, "Filterable", true);
                    builder.AddAttribute(236, "AllowCustom", false);
                    builder.AddAttribute(237, "Value", ProypiresiesStateService.toAddDto.Model.MoriodotoumeniThesiEfthinisId);
                    builder.AddAttribute(238, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ProypiresiesStateService.toAddDto.Model.MoriodotoumeniThesiEfthinisId = value));
                    builder.AddAttribute(239, "ValueExpression", (Expression<Func<int?>>)(() => ProypiresiesStateService.toAddDto.Model.MoriodotoumeniThesiEfthinisId));
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                // These two closes end the row wrapper and the col-6 block opened around
                // IschysApo. They sit after the if/else so that either branch ends inside the same
                // wrapper.
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(240, "\r\n            ");
                // A col-6 row of five boolean switches. Each writes directly to its own model flag
                // and shows ΝΑΙ/ΟΧΙ labels.
                builder.OpenElement(241, "div");
                builder.AddAttribute(242, "class", "col-6 row mb-2");
                builder.OpenElement(243, "div");
                builder.AddAttribute(244, "class", "col d-flex flex-column");
                builder.AddMarkupContent(245, "<label>Κλιμάκια</label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(246);
                builder.AddAttribute(247, "Class", "mt-2 float-right");
                builder.AddAttribute(248, "OnLabel", "ΝΑΙ");
                builder.AddAttribute(249, "OffLabel", "ΟΧΙ");
                builder.AddAttribute(250, "Value", ProypiresiesStateService.toAddDto.Model.Klimakia);
                builder.AddAttribute(251, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.Klimakia = value));
                builder.AddAttribute(252, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.Klimakia));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(253, "\r\n                ");
                builder.OpenElement(254, "div");
                builder.AddAttribute(255, "class", "col d-flex flex-column");
                builder.AddMarkupContent(256, "<label>Βαθμοί</label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(257);
                builder.AddAttribute(258, "Class", "mt-2 float-right");
                builder.AddAttribute(259, "OnLabel", "ΝΑΙ");
                builder.AddAttribute(260, "OffLabel", "ΟΧΙ");
                builder.AddAttribute(261, "Value", ProypiresiesStateService.toAddDto.Model.Vathmoi);
                builder.AddAttribute(262, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.Vathmoi = value));
                builder.AddAttribute(263, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.Vathmoi));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(264, "\r\n                ");
                builder.OpenElement(265, "div");
                builder.AddAttribute(266, "class", "col d-flex flex-column");
                builder.AddMarkupContent(267, "<label>Βαρέα</label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(268);
                builder.AddAttribute(269, "Class", "mt-2 float-right");
                builder.AddAttribute(270, "OnLabel", "ΝΑΙ");
                builder.AddAttribute(271, "OffLabel", "ΟΧΙ");
                builder.AddAttribute(272, "Value", ProypiresiesStateService.toAddDto.Model.Varea);
                builder.AddAttribute(273, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.Varea = value));
                builder.AddAttribute(274, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.Varea));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(275, "\r\n                ");
                builder.OpenElement(276, "div");
                builder.AddAttribute(277, "class", "col d-flex flex-column");
                builder.AddMarkupContent(278, "<label>Πραγματικά</label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(279);
                builder.AddAttribute(280, "Class", "mt-2 float-right");
                builder.AddAttribute(281, "OnLabel", "ΝΑΙ");
                builder.AddAttribute(282, "OffLabel", "ΟΧΙ");
                builder.AddAttribute(283, "Value", ProypiresiesStateService.toAddDto.Model.Pragmatika);
                builder.AddAttribute(284, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.Pragmatika = value));
                builder.AddAttribute(285, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.Pragmatika));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(286, "\r\n                ");
                builder.OpenElement(287, "div");
                builder.AddAttribute(288, "class", "col d-flex flex-column");
                builder.AddMarkupContent(289, "<label>\r\n                        Ανθυγεινά\r\n                    </label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(290);
                builder.AddAttribute(291, "Class", "mt-2 float-right");
                builder.AddAttribute(292, "OnLabel", "ΝΑΙ");
                builder.AddAttribute(293, "OffLabel", "ΟΧΙ");
                // The label differs in wording from the bound property AnthygieinaKanonikis, so
                // search by property name when tracing this switch.
                builder.AddAttribute(294, "Value", ProypiresiesStateService.toAddDto.Model.AnthygieinaKanonikis);
                builder.AddAttribute(295, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ProypiresiesStateService.toAddDto.Model.AnthygieinaKanonikis = value));
                builder.AddAttribute(296, "ValueExpression", (Expression<Func<bool>>)(() => ProypiresiesStateService.toAddDto.Model.AnthygieinaKanonikis));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(297, "\r\n            ");
                builder.OpenElement(298, "div");
                builder.AddAttribute(299, "class", "col-12 form-group d-flex align-items-end mb-2 px-0");
                builder.OpenElement(300, "div");
                // Date column widths depend on whether the calculation buttons are shown. With a
                // type mismatch the row is 5 + 5 + 2 = 12: two dates plus the day total. Otherwise
                // it is 4 + 4 + 2 + 2 = 12, including the button group.
                builder.AddAttribute(301, "class", !ProypiresiesStateService.IsEidosSymvasisMatch ? "col-5" : "col-4");
                builder.AddMarkupContent(302, "<label>Ημ/νία Από</label>\r\n                    ");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(303);
                builder.AddAttribute(304, "Class", "form-control");
                builder.AddAttribute(305, "Value", ProypiresiesStateService.toAddDto.Model.Apo);
                builder.AddAttribute(306, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ProypiresiesStateService.toAddDto.Model.Apo = value));
                builder.AddAttribute(307, "ValueExpression", (Expression<Func<DateTime?>>)(() => ProypiresiesStateService.toAddDto.Model.Apo));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(308, "\r\n                ");
                builder.OpenElement(309, "div");
                // This condition must stay identical to the one on the Apo column and to the check
                // at the button group, or the row will no longer sum to 12 columns.
                builder.AddAttribute(310, "class", !ProypiresiesStateService.IsEidosSymvasisMatch ? "col-5" : "col-4");
                builder.AddMarkupContent(311, "<label>Ημ/νία Έως</label>\r\n                    ");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(312);
                builder.AddAttribute(313, "Class", "form-control");
                builder.AddAttribute(314, "Value", ProypiresiesStateService.toAddDto.Model.Eos);
                builder.AddAttribute(315, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ProypiresiesStateService.toAddDto.Model.Eos = value));
                builder.AddAttribute(316, "ValueExpression", (Expression<Func<DateTime?>>)(() => ProypiresiesStateService.toAddDto.Model.Eos));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(317, "\r\n                ");
                builder.OpenElement(318, "div");
                builder.AddAttribute(319, "class", "col-2");
                builder.AddMarkupContent(320, "<label>Σύνολο Ημερών Μήνα</label>\r\n                    ");
                builder.OpenElement(321, "input");
                builder.AddAttribute(322, "class", "form-control");
                builder.AddAttribute(323, "type", "text");
                // Shown read-only here. The only editable input for ImeresErgasias is the
                // working-days panel above, which appears only on a mismatch.
                builder.AddAttribute(324, "disabled", "true");
                builder.AddAttribute(325, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.ImeresErgasias));
                builder.AddAttribute(326, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.ImeresErgasias = value, ProypiresiesStateService.toAddDto.Model.ImeresErgasias));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // Date-based calculation is offered only when the employment types match, so a
                // mismatch has to be converted through the panel above first.
                if (ProypiresiesStateService.IsEidosSymvasisMatch)
                {
                    builder.OpenElement(327, "div");
                    builder.AddAttribute(328, "class", "btn-group col-2");
                    builder.OpenElement(329, "button");
                    builder.AddAttribute(330, "type", "button");
                    builder.AddAttribute(331, "class", "btn btn-primary m-0");
                    // The main button runs the plain date calculation. The split toggle beside it
                    // relies on Bootstrap's data-toggle script to open a menu of two variant
                    // calculations.
                    builder.AddAttribute(332, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProypiresiesStateService.OnCalcDateClicked()));
                    builder.AddMarkupContent(333, "\r\n                            Υπολογισμός\r\n                        ");
                    builder.CloseElement();
                    builder.AddMarkupContent(334, "\r\n                        <button type=\"button\" class=\"btn btn-primary m-0 dropdown-toggle dropdown-toggle-split\" data-toggle=\"dropdown\"></button>\r\n                        ");
                    builder.OpenElement(335, "div");
                    builder.AddAttribute(336, "class", "dropdown-menu");
                    // The inline style right-aligns the menu to the button group so it opens under
                    // the toggle.
                    builder.AddAttribute(337, "style", "right: 0; left: auto;");
                    builder.OpenElement(338, "button");
                    builder.AddAttribute(339, "type", "button");
                    builder.AddAttribute(340, "class", "dropdown-item m-0");
                    // This variant calculates from another employment type, through its own
                    // service handler.
                    builder.AddAttribute(341, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProypiresiesStateService.OnCalcDateWithEidosClicked()));
                    builder.AddMarkupContent(342, "\r\n                                Υπολογισμός από άλλο Είδος\r\n                            ");
                    builder.CloseElement();
                    builder.AddMarkupContent(343, "\r\n                            ");
                    builder.OpenElement(344, "button");
                    builder.AddAttribute(345, "type", "button");
                    builder.AddAttribute(346, "class", "dropdown-item m-0");
                    // This variant calculates with a different number of working days per month,
                    // through a third service handler.
                    builder.AddAttribute(347, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProypiresiesStateService.OnCalcDateWithAllesImeresErgasiasClicked()));
                    builder.AddMarkupContent(348, "\r\n                                Υπολογισμός με διαφορετικό Σύνολο Ημερών Εργασίας ανα Μήνα\r\n                            ");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.AddMarkupContent(349, "\r\n            ");
                builder.OpenElement(350, "div");
                builder.AddAttribute(351, "class", "col-12 form-group mb-2 d-flex px-0");
                builder.OpenElement(352, "div");
                builder.AddAttribute(353, "class", "col-4");
                builder.AddMarkupContent(354, "<label>Έτη</label>\r\n                    ");
                builder.OpenElement(355, "input");
                builder.AddAttribute(356, "class", "form-control");
                builder.AddAttribute(357, "type", "number");
                // Years, months and days are stored on toAddDto rather than on its Model, as three
                // separate integers. How they relate to SynoloImeron is decided by the service.
                builder.AddAttribute(358, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Eti, CultureInfo.InvariantCulture));
                builder.AddAttribute(359, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Eti = value, ProypiresiesStateService.toAddDto.Eti, CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(360, "\r\n                ");
                builder.OpenElement(361, "div");
                builder.AddAttribute(362, "class", "col-4");
                builder.AddMarkupContent(363, "<label>Μήνες</label>\r\n                    ");
                builder.OpenElement(364, "input");
                builder.AddAttribute(365, "class", "form-control");
                builder.AddAttribute(366, "type", "number");
                builder.AddAttribute(367, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Mines, CultureInfo.InvariantCulture));
                builder.AddAttribute(368, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Mines = value, ProypiresiesStateService.toAddDto.Mines, CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(369, "\r\n                ");
                builder.OpenElement(370, "div");
                builder.AddAttribute(371, "class", "col-4");
                builder.OpenElement(372, "label");
                builder.AddMarkupContent(373, "Ημέρες (ΣΗ: ");
                // The label shows the model's SynoloImeron beside the days field, so the stored
                // total stays visible while the day part is edited.
                builder.AddContent(374, ProypiresiesStateService.toAddDto.Model.SynoloImeron);
                builder.AddContent(375, ")");
                builder.CloseElement();
                builder.AddMarkupContent(376, "\r\n                    ");
                builder.OpenElement(377, "input");
                builder.AddAttribute(378, "class", "form-control");
                builder.AddAttribute(379, "type", "number");
                builder.AddAttribute(380, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Imeres, CultureInfo.InvariantCulture));
                builder.AddAttribute(381, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Imeres = value, ProypiresiesStateService.toAddDto.Imeres, CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(382, "\r\n            ");
                builder.OpenElement(383, "div");
                // Comments take 8 columns when the uploader follows (Id above 0) and all 12
                // otherwise; 8 + 4 fills the row together with the uploader.
                builder.AddAttribute(384, "class", $"form-group {(ProypiresiesStateService.toAddDto.Model.Id > 0 ? "col-8" : "col-12")}");
                builder.AddMarkupContent(385, "<label>Σχόλια</label>\r\n                ");
                builder.OpenElement(386, "textarea");
                builder.AddAttribute(387, "class", "form-control");
                builder.AddAttribute(388, "placeholder", "Σχόλια");
                builder.AddAttribute(389, "value", BindConverter.FormatValue(ProypiresiesStateService.toAddDto.Model.Scholia));
                builder.AddAttribute(390, "onchange", EventCallback.Factory.CreateBinder(this, value => ProypiresiesStateService.toAddDto.Model.Scholia = value, ProypiresiesStateService.toAddDto.Model.Scholia));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // Documents can only be attached once the record has a positive Id, because that
                // Id is passed to the uploader as the document's domain id.
                if (ProypiresiesStateService.toAddDto.Model.Id > 0)
                {
                    builder.OpenComponent<UploadEggrafa>(391);
                    builder.AddAttribute(392, "Class", "form-group col-4 d-flex flex-column");
                    builder.AddAttribute(393, "ErgazomenosId", ProypiresiesStateService.toAddDto.Model.ErgazomenosId);
                    // Cast to int? to match the uploader's nullable parameter; inside this branch
                    // the value is always the positive record Id.
                    builder.AddAttribute(394, "DmsDomainTypeId", (int?)ProypiresiesStateService.toAddDto.Model.Id);
                    builder.AddAttribute(395, "DmsDomainTypeName", "ProipiresiaErgazomenou");
                    builder.AddAttribute(396, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Proipiresia.Name);
                    builder.AddAttribute(397, "Eggrafa", EggrafaProipiresias);
                    builder.AddAttribute(398, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                    // The uploader's new list is not stored here. It is forwarded to the service's
                    // callback, and EggrafaProipiresias changes only if the parent passes a new
                    // value.
                    builder.AddAttribute(399, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => ProypiresiesStateService.OnEggrafaErgazomenouChange.InvokeAsync(lst)));
                    builder.CloseComponent();
                }

                // Closes the form-group row opened before the description field, after the
                // optional uploader, so the uploader shares that row.
                builder.CloseElement();
                builder.AddMarkupContent(400, "\r\n        ");
                builder.OpenElement(401, "div");
                builder.AddAttribute(402, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenComponent<EgButton>(403);
                // The same save handler as the working-days conversion button, but it saves
                // whatever ImeresErgasias already holds.
                builder.AddAttribute(404, "OnClickButton", EventCallback.Factory.Create(this, ProypiresiesStateService.OnSaveClicked));
                // The label choice tests only Id == 0. Any other Id, including a negative one,
                // shows the save wording.
                builder.AddAttribute(405, "ButtonText", ProypiresiesStateService.toAddDto.Model.Id == 0 ? "Δημιουργία" : "Αποθήκευση");
                builder.CloseComponent();
                builder.CloseElement();
            }
            // Closes the outer container opened at the start of the method; this happens on both
            // the null and the non-null path.
            builder.CloseElement();
        }
    }
}
