/*
 * Renders an edit form for one contract. The form is built from hand-written render tree calls,
 * with no markup template. Every input reads from and writes straight to
 * `SymvaseisStateService.EditSymvasi`, and the option lists come from the same service. The output
 * is an outer div holding four rows: type pickers; dates and end method; read-only dates plus
 * optional switches; and tags. Which fields appear depends on `MinApoDate`, the dates in
 * `ViewData`, `EmfanisiPedionProsopikou` and `TeleutaiaEnergiSymvasi`. The state service must be
 * set before the first render, because it is dereferenced without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials;

[Layout(typeof(LayoutChooser))]
public class VasikaStoixeiaSymvasis<T> : ComponentBase
    where T: SymvasiMeStoicheiaDto
{
    /// <summary>
    /// Must be supplied by the parent. `BuildRenderTree` reads this service, its `EditSymvasi` and
    /// its `ViewData` with no null checks, so a missing value throws during rendering.
    /// </summary>
    [Parameter]
    public SymvaseisStateService<T> SymvaseisStateService { get; set; }

    /// <summary>
    /// Defaults to false, which leaves out the two switches in the third row. The parent sets it to
    /// true to show them.
    /// </summary>
    [Parameter]
    public bool EmfanisiPedionProsopikou { get; set; } = false;

    /// <summary>
    /// Blazor's diff matches frames across renders by these literal sequence numbers. Each must
    /// stay constant and unique in the method, and ascend in source order. Gaps, such as the unused
    /// 19 or 35, are harmless. Code inside a conditional block keeps its own numbers, so a branch
    /// that appears or disappears does not shift the frames after it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The outer container wraps all four rows and is closed by the final `CloseElement`. Every
        // `OpenElement` and `OpenComponent` must be balanced by a matching close, or the tree is
        // malformed.
        builder.OpenElement(0, "div");

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row form-group mb-2");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-4");
        builder.AddMarkupContent(5, "<label>Είδος Σύμβασης</label>");
        // `TextField` and `ValueField` are property names that the ComboBox resolves on
        // `EidosSymvasisBaseDto`. The stored value is therefore the item's `Id`, as an `int`.
        builder.OpenComponent<TelerikComboBox<EidosSymvasisBaseDto, int>>(6);
        builder.AddAttribute(7, "Class", "w-100");
        builder.AddAttribute(8, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(9, "Data", SymvaseisStateService.EidiSymvasis);
        builder.AddAttribute(10, "TextField", "Perigrafi");
        builder.AddAttribute(11, "ValueField", "Id");
        builder.AddAttribute(12, "Placeholder", "Επιλογή...");
        builder.AddAttribute(13, "Filterable", true);
        builder.AddAttribute(14, "ShowClearButton", true);
        // The contract type can only be changed while `EditSymvasi.Id` is 0. For example, Id 0
        // leaves the picker enabled, while Id 15 renders it disabled.
        builder.AddAttribute(15, "Enabled", SymvaseisStateService.EditSymvasi.Id == 0);
        builder.AddAttribute(16, "Value", SymvaseisStateService.EditSymvasi.EidosSymvasisId);
        // `ValueChanged` assigns straight into `EditSymvasi`. Passing `this` as the receiver makes
        // the component re-render after the change. `ValueExpression` identifies the bound field
        // for Telerik's validation.
        builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SymvaseisStateService.EditSymvasi.EidosSymvasisId = value));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<int>>)(() => SymvaseisStateService.EditSymvasi.EidosSymvasisId));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "col-4");
        builder.AddMarkupContent(22, "<label>Είδος Απασχόλησης</label>");
        // Items are `Pair<int, string>` entries matched by their `Key`, but the bound value is
        // typed as the `EidosApascholisis` enum. The next ComboBox uses the same shape with
        // `EidosErgazomenou`.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, EidosApascholisis>>(23);
        builder.AddAttribute(24, "Class", "w-100");
        builder.AddAttribute(25, "Data", SymvaseisStateService.EidiApascholisis);
        builder.AddAttribute(26, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(27, "TextField", "Value");
        builder.AddAttribute(28, "ValueField", "Key");
        builder.AddAttribute(29, "Placeholder", "Επιλογή...");
        builder.AddAttribute(30, "Filterable", true);
        builder.AddAttribute(31, "ShowClearButton", true);
        builder.AddAttribute(32, "Value", SymvaseisStateService.EditSymvasi.EidosApascholisis);
        builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<EidosApascholisis>(this, value => SymvaseisStateService.EditSymvasi.EidosApascholisis = value));
        builder.AddAttribute(34, "ValueExpression", (Expression<Func<EidosApascholisis>>)(() => SymvaseisStateService.EditSymvasi.EidosApascholisis));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "col-4");
        builder.AddMarkupContent(38, "<label>Είδος Εργαζομένου</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, EidosErgazomenou>>(39);
        builder.AddAttribute(40, "Class", "w-100");
        builder.AddAttribute(41, "Data", SymvaseisStateService.EidiErgazomenou);
        builder.AddAttribute(42, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(43, "TextField", "Value");
        builder.AddAttribute(44, "ValueField", "Key");
        builder.AddAttribute(45, "Placeholder", "Επιλογή...");
        builder.AddAttribute(46, "Filterable", true);
        builder.AddAttribute(47, "ShowClearButton", true);
        builder.AddAttribute(48, "Value", SymvaseisStateService.EditSymvasi.EidosErgazomenou);
        builder.AddAttribute(49, "ValueChanged", EventCallback.Factory.Create<EidosErgazomenou>(this, value => SymvaseisStateService.EditSymvasi.EidosErgazomenou = value));
        builder.AddAttribute(50, "ValueExpression", (Expression<Func<EidosErgazomenou>>)(() => SymvaseisStateService.EditSymvasi.EidosErgazomenou));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "row form-group mb-2");

        // `MinApoDate` appears only when it has a value.
        if (SymvaseisStateService.MinApoDate.HasValue)
        {
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "col-4");
            builder.AddMarkupContent(56, "<label>Από</label>");
            // This picker has no `ValueChanged` and is disabled, so it only displays the date.
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(57);
            builder.AddAttribute(58, "Class", "form-control");
            builder.AddAttribute(59, "Value", SymvaseisStateService.MinApoDate);
            builder.AddAttribute(60, "Enabled", false);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(61, "div");
        // The widths keep the row at 12 grid columns. With `MinApoDate` the layout is col-4 +
        // col-4 + col-4; without it, this column widens to col-8, followed by the col-4 end-method
        // picker.
        builder.AddAttribute(62, "class", SymvaseisStateService.MinApoDate.HasValue ? "col-4" : "col-8");
        builder.AddMarkupContent(63, "<label>Έως</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(64);
        builder.AddAttribute(65, "Class", "form-control");
        builder.AddAttribute(66, "Value", SymvaseisStateService.EditSymvasi.Eos);
        builder.AddAttribute(67, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SymvaseisStateService.EditSymvasi.Eos = value));
        builder.AddAttribute(68, "ValueExpression", (Expression<Func<DateTime?>>)(() => SymvaseisStateService.EditSymvasi.Eos));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "col-4");
        builder.AddMarkupContent(72, "<label>Τρόπος Λήξης Σύμβασης</label>");
        // The value type is nullable, so `TroposLiksisSymvasis` can stay unset. Unlike the other
        // ComboBoxes, this one sets no `Filterable` or `FilterOperator`.
        builder.OpenComponent<TelerikComboBox<Pair<TroposLiksisSymvasis, string>, TroposLiksisSymvasis?>>(73);
        builder.AddAttribute(74, "Class", "w-100");
        builder.AddAttribute(75, "Data", SymvaseisStateService.TropoiLiksisSymvasis);
        builder.AddAttribute(76, "TextField", "Value");
        builder.AddAttribute(77, "ValueField", "Key");
        builder.AddAttribute(78, "Placeholder", "Επιλογή...");
        builder.AddAttribute(79, "ShowClearButton", true);
        builder.AddAttribute(80, "Value", SymvaseisStateService.EditSymvasi.TroposLiksisSymvasis);
        builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<TroposLiksisSymvasis?>(this, value => SymvaseisStateService.EditSymvasi.TroposLiksisSymvasis = value));
        builder.AddAttribute(82, "ValueExpression", (Expression<Func<TroposLiksisSymvasis?>>)(() => SymvaseisStateService.EditSymvasi.TroposLiksisSymvasis));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(84, "div");
        builder.AddAttribute(85, "class", "row form-group mb-2");

        // Both `ViewData` dates are display-only and each is rendered only when present.
        // Appointment uses col-3 and duty start uses col-4, so with the two switch columns this
        // row can total 15 columns.
        if (SymvaseisStateService.ViewData.ImerominiaDiorismou.HasValue)
        {
            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "col-3");
            builder.AddMarkupContent(88, "<label>Ημ. Διορισμού</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(89);
            builder.AddAttribute(90, "Class", "form-control");
            builder.AddAttribute(91, "Value", SymvaseisStateService.ViewData.ImerominiaDiorismou.Value);
            builder.AddAttribute(92, "Enabled", false);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (SymvaseisStateService.ViewData.ImerominiaAnalipsisKathikontwn.HasValue)
        {
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "col-4");
            builder.AddMarkupContent(95, "<label>Ημ. Αν/ψης Καθηκόντων</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(96);
            builder.AddAttribute(97, "Class", "form-control");
            builder.AddAttribute(98, "Value", SymvaseisStateService.ViewData.ImerominiaAnalipsisKathikontwn.Value);
            builder.AddAttribute(99, "Enabled", false);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // When enabled, this adds two col-4 columns. The first always holds the exclusion switch.
        // The second column's div is always rendered but may be empty.
        if (EmfanisiPedionProsopikou)
        {
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "col-4 mt-3 d-flex align-items-center");
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "col-12");
            builder.AddMarkupContent(104, "<label>Εξαιρείται στον υπολογισμό του Προσωπικού</label>");
            builder.OpenComponent<TelerikSwitch<bool>>(105);
            builder.AddAttribute(106, "OffLabel", "Όχι");
            builder.AddAttribute(107, "OnLabel", "Ναι");
            builder.AddAttribute(108, "Id", "ExereiteYpologismoProsopikou");
            builder.AddAttribute(109, "Value", SymvaseisStateService.EditSymvasi.ExereiteYpologismoProsopikou);
            builder.AddAttribute(110, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => SymvaseisStateService.EditSymvasi.ExereiteYpologismoProsopikou = value));
            builder.AddAttribute(111, "ValueExpression", (Expression<Func<bool>>)(() => SymvaseisStateService.EditSymvasi.ExereiteYpologismoProsopikou));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "col-4 d-flex align-items-center");
            // The second switch is shown only when the edited contract is not
            // `TeleutaiaEnergiSymvasi` and, in addition, `EditSymvasiMinApo` is earlier than
            // `ImerominiaDiorismou`. That covers two cases: `TeleutaiaEnergiSymvasi` is null, or
            // its Id differs from `EditSymvasi.Id`.
            if (SymvaseisStateService.TeleutaiaEnergiSymvasi is null
                || SymvaseisStateService.TeleutaiaEnergiSymvasi.Id != SymvaseisStateService.EditSymvasi.Id)
            {
                // Comparing nullable dates is false when either side is null. So if
                // `ImerominiaDiorismou` is missing, the switch stays hidden even though
                // `EditSymvasiMinApo` has a value. If `EditSymvasiMinApo` falls on or after the
                // appointment date, the switch is hidden too.
                if (SymvaseisStateService.EditSymvasiMinApo.HasValue
                    && SymvaseisStateService.EditSymvasiMinApo < SymvaseisStateService.ViewData.ImerominiaDiorismou)
                {
                    builder.OpenElement(115, "div");
                    builder.AddAttribute(116, "class", "col-12");
                    builder.AddMarkupContent(117, "<label>Χρησιμοποιείται στον Υπολογισμό σαν Προϋπηρεσία</label>");
                    builder.OpenComponent<TelerikSwitch<bool>>(118);
                    builder.AddAttribute(119, "OffLabel", "Όχι");
                    builder.AddAttribute(120, "OnLabel", "Ναι");
                    builder.AddAttribute(121, "Id", "XrisimopoieitaiStonYpologismo");
                    builder.AddAttribute(122, "Value", SymvaseisStateService.EditSymvasi.ProsmetrateStisProipiresies);
                    builder.AddAttribute(123, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => SymvaseisStateService.EditSymvasi.ProsmetrateStisProipiresies = value));
                    builder.AddAttribute(124, "ValueExpression", (Expression<Func<bool>>)(() => SymvaseisStateService.EditSymvasi.ProsmetrateStisProipiresies));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            // Closes the second col-4 wrapper, which is emitted whether or not the inner switch
            // was rendered.
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.OpenElement(126, "div");
        builder.AddAttribute(127, "class", "row form-group mb-2");
        builder.OpenElement(128, "div");
        builder.AddAttribute(129, "class", "col-12");
        builder.AddMarkupContent(130, "<label>Ετικέτες</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(131);
        builder.AddAttribute(132, "Class", "w-100");
        builder.AddAttribute(133, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(134, "Filterable", true);
        builder.AddAttribute(135, "AutoClose", false);
        builder.AddAttribute(136, "Data", SymvaseisStateService.Etiketes);
        // `Value` is rebuilt on every render as a new list of the `EtiketaId` values in
        // `EditSymvasi.Etiketes`. So the selection always reflects the current collection rather
        // than a cached list.
        builder.AddAttribute(137, "Value", SymvaseisStateService.EditSymvasi.Etiketes.Select(e => e.EtiketaId).ToList());
        // Tags are not assigned here. The full new id list, together with `EditSymvasi`, is passed
        // to `OnEtiketaSelectionChanged`, which updates the collection that the previous line
        // reads. The explicit `Action<List<int>>` makes `Create` take its synchronous-callback
        // overload. `AutoClose` being false keeps the dropdown open while several tags are picked.
        builder.AddAttribute(138, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, new Action<List<int>>(vals => SymvaseisStateService.OnEtiketaSelectionChanged(SymvaseisStateService.EditSymvasi, vals))));
        builder.AddAttribute(139, "ValueField", "Key");
        builder.AddAttribute(140, "TextField", "Value");
        builder.AddAttribute(141, "Placeholder", "Επιλογή...");
        builder.AddAttribute(142, "ShowClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Closes the outer container opened at the start of the method. No other element remains
        // open at this point.
        builder.CloseElement();
    }
}
