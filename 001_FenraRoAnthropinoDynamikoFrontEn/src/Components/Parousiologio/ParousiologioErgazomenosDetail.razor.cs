/*
 * Renders one employee's attendance record for a month as a hand-built Blazor render tree, and
 * lets the user edit, save, lock, unlock or delete it. The strike, absence and sickness totals
 * cannot be typed in, because their inputs are disabled. Instead, OpenCalendarModal hands one of
 * the Model's day lists to a calendar, and CloseCalendarModal rejects any date holding more than
 * one whole-day entry before it recomputes the day and minute totals from that list. The Model
 * parameter is changed in place and is sent through the state service's HTTP service on save.
 * After each server action the component raises OnModelStateChanged so the parent can react.
 */
using System.Globalization;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.ExtraFormes;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;
[Layout(typeof(LayoutChooser))]
public class ParousiologioErgazomenosDetail : ComponentBase
{
    /// <summary>
    /// Supplies the HTTP service, the toaster, the selected employee id, the record's year and
    /// month, and the lock and unlock operations used below.
    /// </summary>
    [Parameter]
    public ParousiologioStateService ParousiologioStateService { get; set; }
    [Parameter]
    public bool XrisimopoiountaiProigoumenaSeMisthodosia { get; set; }
    /// <summary>
    /// Changed in place by the input binders, by CloseCalendarModal and by OnYperoriesChanged;
    /// nothing is persisted until OnSaveClicked sends it.
    /// </summary>
    [Parameter]
    public ParousiologioErgazomenosDto Model { get; set; }
    /// <summary>
    /// Raised after each server call. Save, lock and unlock pass false (the bool default), and
    /// delete passes true.
    /// </summary>
    [Parameter]
    public EventCallback<bool> OnModelStateChanged { get; set; }

    /// <summary>
    /// Only consulted when the record is locked, to decide whether the unlock button is rendered.
    /// </summary>
    private bool MporeiNaKseklidothei => !Model.AnatheorisiParousiologiouErgazomenosId.HasValue && Model.MporeiNaKseklidothei; //H sygkekrimenh katastash epeidh den anathewreitai prepei na exoume th dynatothta na thn epanaferoume.

#nullable enable
    /// <summary>
    /// While this has a value, the delete confirmation dialog is visible. Cancel and a completed
    /// delete both set it back to null.
    /// </summary>
    private int? IdToDelete { get; set; } = null;
    /// <summary>
    /// While the calendar modal is open, this holds the same list instance as the Model list being
    /// edited; it is null otherwise.
    /// </summary>
    private List<SelectedDayDto>? SelectedDays = null;
    private bool IsCalendarModalOpen { get; set; } = false;
    private bool IsCalendarModalYperoriasOpen { get; set; } = false;

    /// <summary>
    /// OpenCalendarModal sets exactly one of these three flags. CloseCalendarModal reads them to
    /// know which totals to recompute, then clears the flag again.
    /// </summary>
    private bool CalendarModalEditsApousia { get; set; } = false;
    private bool CalendarModalEditsApergia { get; set; } = false;
    private bool CalendarModalEditsAstheneia { get; set; } = false;
#nullable disable

    /// <summary>
    /// Sequence numbers are constant literals so the Blazor diff can match frames between renders.
    /// Each conditional block owns its own range (10–17, 26–33, 152–168, 169–175), so present and
    /// absent branches never share numbers. New markup needs new unique literals.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Only a locked record shows this header row of read-only fields describing which data
        // kinds exist and which were transferred, for payroll and for retroactive pay.
        if (Model.Katastasi == KatastasiParousiologioErgazomenos.Kleidomenos)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row form-group");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md");
            builder.AddMarkupContent(4, "<label>Δεδομένα που μπορούν να χρησιμοποιηθούν σε Μισθοδοσία</label>\r\n            ");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "class", "form-control");
            builder.AddAttribute(7, "type", "text");
            builder.AddAttribute(8, "disabled");
            // The flags value is turned into display text by EnumHelper; the field is disabled, so
            // it is display only.
            builder.AddAttribute(9, "value", EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(Model.DedomenaPouYparxoun));
            builder.CloseElement();
            builder.CloseElement();

            // Shown only when a transferred value exists. Without a value, no column is rendered,
            // rather than an empty one.
            if (Model.DedomenaPouMetaferthikan.HasValue)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "col-md");
                builder.AddMarkupContent(12, "<label>Δεδομένα που μεταφέρθηκαν για Μισθοδοσία</label>\r\n                ");
                builder.OpenElement(13, "input");
                builder.AddAttribute(14, "class", "form-control");
                builder.AddAttribute(15, "type", "text");
                builder.AddAttribute(16, "disabled");
                builder.AddAttribute(17, "value", EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(Model.DedomenaPouMetaferthikan.Value));
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "col-md");
            builder.AddMarkupContent(20, "<label>Δεδομένα που μπορούν να χρησιμοποιηθούν σε Αναδρομικά</label>\r\n            ");
            builder.OpenElement(21, "input");
            builder.AddAttribute(22, "class", "form-control");
            builder.AddAttribute(23, "type", "text");
            builder.AddAttribute(24, "disabled");
            builder.AddAttribute(25, "value", EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(Model.DedomenaPouYparxounGiaAnadromika));
            builder.CloseElement();
            builder.CloseElement();

            if (Model.DedomenaPouMetaferthikanGiaAnadromika.HasValue)
            {
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "col-md");
                builder.AddMarkupContent(28, "<label>Δεδομένα που μεταφέρθηκαν για Αναδρομικά</label>\r\n                ");
                builder.OpenElement(29, "input");
                builder.AddAttribute(30, "class", "form-control");
                builder.AddAttribute(31, "type", "text");
                builder.AddAttribute(32, "disabled");
                builder.AddAttribute(33, "value", EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(Model.DedomenaPouMetaferthikanGiaAnadromika.Value));
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        // Second row: the strike and absence totals, each derived from its calendar list.
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "row form-group");

        // Ημέρες Απεργίας
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "col-md");
        builder.AddMarkupContent(38, "<label>Ημέρες Απεργίας</label>\r\n        ");
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "input-group mb-0");
        builder.OpenElement(41, "input");
        builder.AddAttribute(42, "class", "form-control");
        builder.AddAttribute(43, "type", "number");
        builder.AddAttribute(44, "disabled", "disabled");
        builder.AddAttribute(45, "max", "25");
        // Formatted with the invariant culture, and parsed back by the onchange binder with the
        // same culture. The input is disabled, so the value normally changes only through
        // CloseCalendarModal.
        builder.AddAttribute(46, "value", BindConverter.FormatValue(Model.ImeresApergias, CultureInfo.InvariantCulture));
        builder.AddAttribute(47, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresApergias = value, Model.ImeresApergias, CultureInfo.InvariantCulture));
        // Tells the renderer that the onchange binder updates the value attribute, keeping the DOM
        // value and the Model in step after rerenders.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(48, "\r\n            ");
        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "input-group-append");
        builder.OpenElement(51, "button");
        builder.AddAttribute(52, "class", "btn btn-secondary");
        builder.AddAttribute(53, "type", "button");
        // The string key picks which Model list OpenCalendarModal hands to the calendar. It must
        // match a case in that switch, or the modal does not open.
        builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCalendarModal("apergia")));
        builder.AddMarkupContent(55, "<i class=\"far fa-calendar-alt\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(56, "\r\n    ");

        // Λεπτά Απεργίας
        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "col-md");
        builder.AddMarkupContent(59, "<label>Λεπτά Απεργίας</label>\r\n        ");
        builder.OpenElement(60, "input");
        builder.AddAttribute(61, "class", "form-control");
        builder.AddAttribute(62, "type", "text");
        builder.AddAttribute(63, "disabled", "disabled");
        // Unlike the day fields, the minute totals are formatted and parsed without an explicit
        // culture.
        builder.AddAttribute(64, "value", BindConverter.FormatValue(Model.LeptaApergias));
        builder.AddAttribute(65, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.LeptaApergias = value, Model.LeptaApergias));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(66, "\r\n    ");

        // Ημέρες Απουσίας
        builder.OpenElement(67, "div");
        builder.AddAttribute(68, "class", "col-md");
        builder.AddMarkupContent(69, "<label>Ημέρες Απουσίας</label>\r\n        ");
        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "input-group mb-0");
        builder.OpenElement(72, "input");
        builder.AddAttribute(73, "class", "form-control");
        builder.AddAttribute(74, "type", "number");
        builder.AddAttribute(75, "disabled", "disabled");
        builder.AddAttribute(76, "max", "25");
        builder.AddAttribute(77, "value", BindConverter.FormatValue(Model.ImeresApousias, CultureInfo.InvariantCulture));
        builder.AddAttribute(78, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresApousias = value, Model.ImeresApousias, CultureInfo.InvariantCulture));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(79, "\r\n            ");
        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "input-group-append");
        builder.OpenElement(82, "button");
        builder.AddAttribute(83, "class", "btn btn-secondary");
        builder.AddAttribute(84, "type", "button");
        // Opens the calendar on the absence list. The overlap check on close still covers all
        // three lists.
        builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCalendarModal("apousia")));
        builder.AddMarkupContent(86, "<i class=\"far fa-calendar-alt\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(87, "\r\n    ");

        // Λεπτά Απουσίας
        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "col-md");
        builder.AddMarkupContent(90, "<label>Λεπτά Απουσίας</label>\r\n        ");
        builder.OpenElement(91, "input");
        builder.AddAttribute(92, "class", "form-control");
        builder.AddAttribute(93, "type", "text");
        builder.AddAttribute(94, "disabled", "disabled");
        builder.AddAttribute(95, "value", BindConverter.FormatValue(Model.LeptaApousias));
        builder.AddAttribute(96, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.LeptaApousias = value, Model.LeptaApousias));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(97, "\r\n");

        // Third row: sickness days, overtime from worked days, rest days, the overtime button and
        // the action buttons.
        builder.OpenElement(98, "div");
        builder.AddAttribute(99, "class", "row form-group");

        // Ημέρες Ασθένειας
        builder.OpenElement(100, "div");
        builder.AddAttribute(101, "class", "col-md");
        builder.AddMarkupContent(102, "<label>Ημέρες Ασθένειας</label>\r\n        ");
        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "input-group mb-0");
        builder.OpenElement(105, "input");
        builder.AddAttribute(106, "class", "form-control");
        builder.AddAttribute(107, "type", "number");
        builder.AddAttribute(108, "disabled", "disabled");
        builder.AddAttribute(109, "max", "25");
        builder.AddAttribute(110, "value", BindConverter.FormatValue(Model.ImeresAstheneias, CultureInfo.InvariantCulture));
        builder.AddAttribute(111, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresAstheneias = value, Model.ImeresAstheneias, CultureInfo.InvariantCulture));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(112, "\r\n            ");
        builder.OpenElement(113, "div");
        builder.AddAttribute(114, "class", "input-group-append");
        builder.OpenElement(115, "button");
        builder.AddAttribute(116, "class", "btn btn-secondary");
        builder.AddAttribute(117, "type", "button");
        // Sickness has only a day count. CloseCalendarModal derives no minutes for it.
        builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCalendarModal("astheneia")));
        builder.AddMarkupContent(119, "<i class=\"far fa-calendar-alt\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(120, "\r\n    ");

        // Ώρες Υπερωριών απο Δεδουλευμένα
        builder.OpenElement(121, "div");
        builder.AddAttribute(122, "class", "col-md");
        builder.OpenElement(123, "label");
        builder.AddMarkupContent(124, "Ώρες Υπερωριών απο Δεδουλευμένα (Ημέρες Ρεπό: ");
        // The rest-day count from worked days is written into the label text itself, inside the
        // parentheses.
        builder.AddContent(125, Model.ImeresRepoApoDedoulevmena);
        builder.AddContent(126, ")");
        builder.CloseElement();
        builder.AddMarkupContent(127, "\r\n        ");
        builder.OpenElement(128, "input");
        builder.AddAttribute(129, "class", "form-control");
        builder.AddAttribute(130, "type", "number");
        builder.AddAttribute(131, "disabled", "disabled");
        // Raw value with no binder: this field only displays the Model value and never writes
        // back.
        builder.AddAttribute(132, "value", Model.OresRepoApoDedoulevmena);
        builder.AddAttribute(133, "max", "25");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(134, "\r\n    ");

        // Ημέρες Ρεπό
        builder.OpenElement(135, "div");
        builder.AddAttribute(136, "class", "col-md");
        builder.AddMarkupContent(137, "<label>Ημέρες Ρεπό</label>\r\n        ");
        builder.OpenElement(138, "input");
        builder.AddAttribute(139, "class", "form-control");
        builder.AddAttribute(140, "type", "number");
        // With a bool value, Blazor renders the disabled attribute only when true. Rest days are
        // therefore the one field here that can be typed directly while the record is unlocked.
        builder.AddAttribute(141, "disabled", Model.Katastasi == KatastasiParousiologioErgazomenos.Kleidomenos);
        builder.AddAttribute(142, "value", BindConverter.FormatValue(Model.ImeresRepo, CultureInfo.InvariantCulture));
        builder.AddAttribute(143, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.ImeresRepo = value, Model.ImeresRepo, CultureInfo.InvariantCulture));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(144, "\r\n    ");

        // Δεδομένα Υπερωριών
        builder.OpenElement(145, "div");
        builder.AddAttribute(146, "class", "col-md");
        builder.OpenComponent<EgButton>(147);
        builder.AddAttribute(148, "ButtonClass", "btn-primary mt-3");
        builder.AddAttribute(149, "ButtonText", "Δεδομένα Υπερωριών");
        builder.AddAttribute(150, "IconClass", "fa-regular fa-clock");
        // The overtime modal can be opened in every state. Whether it allows edits is decided by
        // the IsEditable value passed to the form.
        builder.AddAttribute(151, "OnClickButton", EventCallback.Factory.Create(this, () => IsCalendarModalYperoriasOpen = true));
        builder.CloseComponent();
        builder.CloseElement();

        // An unlocked record gets save, lock and delete. A locked record gets only unlock, and
        // only when MporeiNaKseklidothei allows it.
        if (Model.Katastasi != KatastasiParousiologioErgazomenos.Kleidomenos)
        {
            builder.OpenElement(152, "div");
            builder.AddAttribute(153, "class", "col-12 d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenComponent<EgButton>(154);
            builder.AddAttribute(155, "ButtonClass", "btn-primary m-0 mr-1");
            builder.AddAttribute(156, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
            builder.CloseComponent();
            builder.AddMarkupContent(157, "\r\n            ");
            builder.OpenComponent<EgButton>(158);
            builder.AddAttribute(159, "ButtonClass", "btn-primary m-0 mr-1");
            builder.AddAttribute(160, "ButtonText", "Κλείδωμα");
            builder.AddAttribute(161, "IconClass", "fa-solid fa-lock");
            builder.AddAttribute(162, "OnClickButton", EventCallback.Factory.Create(this, KleidomaKatastasisErgazomenou));
            builder.CloseComponent();
            builder.AddMarkupContent(163, "\r\n            ");
            builder.OpenComponent<EgButton>(164);
            builder.AddAttribute(165, "ButtonClass", "btn-danger m-0");
            builder.AddAttribute(166, "ButtonText", "Διαγραφή");
            builder.AddAttribute(167, "IconClass", "fas fa-trash-alt");
            // Clicking delete removes nothing yet. It only stores the id, which makes the
            // confirmation dialog below visible.
            builder.AddAttribute(168, "OnClickButton", EventCallback.Factory.Create(this, () => IdToDelete = Model.Id));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else if (MporeiNaKseklidothei)
        {
            // Shown only for a locked record that MporeiNaKseklidothei allows to be unlocked;
            // otherwise a locked record has no action buttons.
            builder.OpenElement(169, "div");
            builder.AddAttribute(170, "class", "col-12 d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenComponent<EgButton>(171);
            builder.AddAttribute(172, "ButtonClass", "btn-primary m-0");
            builder.AddAttribute(173, "ButtonText", "Ξεκλείδωμα");
            builder.AddAttribute(174, "IconClass", "fa-solid fa-lock-open");
            builder.AddAttribute(175, "OnClickButton", EventCallback.Factory.Create(this, KsekleidomaKatastasisErgazomenou));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(176, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(177);
        builder.AddAttribute(178, "OnConfirm", EventCallback.Factory.Create(this, OnDeleteClicked));
        // Visibility comes from IdToDelete, so clearing that field is what hides the dialog.
        builder.AddAttribute(179, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(180, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(181, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Παρουσιολόγιο του Εργαζομένου;");
        builder.AddAttribute(182, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
        builder.AddMarkupContent(183, "\r\n\r\n");

        builder.OpenComponent<Modal>(184);
        builder.AddAttribute(185, "Title", "Ημερολόγιο");
        builder.AddAttribute(186, "FixedWidth", "350px");
        builder.AddAttribute(187, "IsOpen", IsCalendarModalOpen);
        // Closing routes through CloseCalendarModal, which can refuse to close while dates
        // overlap.
        builder.AddAttribute(188, "ModalClosed", EventCallback.Factory.Create<bool>(this, CloseCalendarModal));
        builder.AddAttribute(189, "ChildContent", (RenderFragment)(calendarBuilder =>
        {
            calendarBuilder.OpenComponent<CalendarImeron>(190);
            // This is the Model's own list, set in OpenCalendarModal. The totals are recomputed
            // from that list at close, so they reflect whatever it holds then.
            calendarBuilder.AddAttribute(191, "SelectedDays", SelectedDays);
            calendarBuilder.AddAttribute(192, "OnlySameMonth", true);
            // The first day of the record's month and year. Together with OnlySameMonth it is
            // passed to keep the calendar on that month.
            calendarBuilder.AddAttribute(193, "ImerominiaAnaforas", new DateTime?(new DateTime(ParousiologioStateService.ParousiologioModel.Etos, ParousiologioStateService.ParousiologioModel.Minas, 1)));
            calendarBuilder.AddAttribute(194, "CalendarDate", ParousiologioStateService.ImerominiaParousiologiou);
            // A locked record still opens the calendar, but as non-editable.
            calendarBuilder.AddAttribute(195, "IsEditable", Model.Katastasi != KatastasiParousiologioErgazomenos.Kleidomenos);
            calendarBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(196, "\r\n\r\n");

        builder.OpenComponent<Modal>(197);
        builder.AddAttribute(198, "Title", "Δεδομένα Υπερωριών");
        builder.AddAttribute(199, "FixedWidth", "90%");
        builder.AddAttribute(200, "IsOpen", IsCalendarModalYperoriasOpen);
        // Unlike the calendar, this modal closes without validation or recalculation; overtime
        // changes arrive through OnYperoriesChanged instead.
        builder.AddAttribute(201, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsCalendarModalYperoriasOpen = false));
        builder.AddAttribute(202, "ChildContent", (RenderFragment)(yperoriesBuilder =>
        {
            yperoriesBuilder.OpenComponent<EidikiFormaYperorias>(203);
            // Both objects come straight from the Model, so changes made through the form's
            // callback land in the Model and go out on the next save.
            yperoriesBuilder.AddAttribute(204, "DedomenaFormasYpologismou", Model.DedomenaYperorionAnaKlimakio);
            yperoriesBuilder.AddAttribute(205, "YpologismenaDedomenaFormasYpologismou", Model.DedomenaYperorionApoDedoulevmena);
            yperoriesBuilder.AddAttribute(206, "OnYpologismoiYperoriasChanged", EventCallback.Factory.Create<List<YpologismosYperoriasListDto>>(this, OnYperoriesChanged));
            yperoriesBuilder.AddAttribute(207, "IsEditable", Model.Katastasi != KatastasiParousiologioErgazomenos.Kleidomenos);
            yperoriesBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Sends the whole Model as it stands, including totals recomputed by the calendars and rest
    /// days typed in.
    /// </summary>
    private async Task OnSaveClicked()
    {
        await ParousiologioStateService.ParousiologioHttpService.UpdateParousiologioErgazomenos(Model);
        await OnModelStateChanged.InvokeAsync();
    }

    private async Task KleidomaKatastasisErgazomenou()
    {
        // Uses the state service's selected employee id, not Model.Id. If no employee is selected,
        // .Value throws InvalidOperationException; the ! only silences the compiler warning.
        await ParousiologioStateService.KleidomaErgazomenosParousiologio(ParousiologioStateService.SelectedErgazomenosId!.Value);
        await OnModelStateChanged.InvokeAsync();
    }

    private async Task KsekleidomaKatastasisErgazomenou()
    {
        // Has the same precondition as locking: SelectedErgazomenosId must have a value, or .Value
        // throws.
        await ParousiologioStateService.KsekleidomaKatastasisErgazomenou(ParousiologioStateService.SelectedErgazomenosId!.Value);
        await OnModelStateChanged.InvokeAsync();
    }

    private async Task OnDeleteClicked()
    {
        // Deletes by Model.Id, not by the stored IdToDelete; the stored id only controls the
        // dialog.
        await ParousiologioStateService.ParousiologioHttpService.DeleteParousiologioErgazomenos(Model.Id);
        IdToDelete = null;
        await OnModelStateChanged.InvokeAsync(true); //Handles both delete - closes the detail
    }

    /// <summary>
    /// Prepares the calendar modal for one of three lists, chosen by the string key, and opens it.
    /// An unknown key changes no state and only rerenders.
    /// </summary>
    private void OpenCalendarModal(string typosImerologiou)
    {
        switch (typosImerologiou)
        {
            case "apergia":
                // Creates the list on the Model itself when missing. The calendar and the later
                // recount then share one instance, and the Model keeps any days added.
                Model.DedomenaApergion ??= new List<SelectedDayDto>();
                SelectedDays = Model.DedomenaApergion;
                CalendarModalEditsApergia = true;
                CalendarModalEditsApousia = false;
                CalendarModalEditsAstheneia = false;
                IsCalendarModalOpen = true;
                break;
            case "apousia":
                Model.DedomenaApousion ??= new List<SelectedDayDto>();
                SelectedDays = Model.DedomenaApousion;
                CalendarModalEditsApergia = false;
                CalendarModalEditsApousia = true;
                CalendarModalEditsAstheneia = false;
                IsCalendarModalOpen = true;
                break;
            case "astheneia":
                Model.DedomenaAstheneias ??= new List<SelectedDayDto>();
                SelectedDays = Model.DedomenaAstheneias;
                CalendarModalEditsApergia = false;
                CalendarModalEditsApousia = false;
                CalendarModalEditsAstheneia = true;
                IsCalendarModalOpen = true;
                break;
            default:
                break;
        }

        // Rerenders so the modal receives the new IsOpen and SelectedDays values.
        StateHasChanged();
    }

    /// <summary>
    /// Validates all three lists before closing. Only after that does it recompute the totals for
    /// the list that was edited.
    /// </summary>
    private void CloseCalendarModal()
    {
        List<DateTime> imeresPouApergiaKoaiApousia = ImeresPouApergiaKaiApousiaEpikaliptontai(Model); //Ths shmeieonw se poies hmerominies epikaliptetai apergia me apousia
        // On overlap, the close is refused: IsCalendarModalOpen, SelectedDays and the edit flag
        // stay as they are, and no totals change, so the user must clear the conflict first.
        if (imeresPouApergiaKoaiApousia.Any())
        {
            // Dates are joined by commas with no space. The '/' in the format is replaced by the
            // current culture's date separator. The singular or plural prefix depends on whether
            // one or several dates clash.
            string hmerominies = string.Join(',', imeresPouApergiaKoaiApousia.Select(x => x.ToString("dd/MM/yyyy")));
            var error = $"{(imeresPouApergiaKoaiApousia.Count() > 1 ? "Στις ημερομηνίες " : "Στην ημερομηνία ")}{hmerominies}{" υπάρχει απεργία και απουσία ή ασθένεια"}";
            ParousiologioStateService.Toaster.Error(error, "Σφάλμα");
            return;
        }

        // Passing validation closes the modal and drops this component's reference to the list;
        // the list itself stays on the Model.
        IsCalendarModalOpen = false;
        SelectedDays = null;
        if (CalendarModalEditsApergia)
        {
            // Whole days are counted and partial days are summed as minutes. Example: entries
            // whole, whole, partial 90, partial 30, and partial with null Lepta give 2 days and
            // 120 minutes.
            Model.ImeresApergias = Model.DedomenaApergion.Count(x => x.OlokliriImera == true);
            Model.LeptaApergias = Model.DedomenaApergion.Where(x => x.OlokliriImera == false && x.Lepta != null).Sum(x => x.Lepta!.Value);
            CalendarModalEditsApergia = false;
        }
        else if (CalendarModalEditsApousia)
        {
            Model.ImeresApousias = Model.DedomenaApousion.Count(x => x.OlokliriImera == true);
            Model.LeptaApousias = Model.DedomenaApousion.Where(x => x.OlokliriImera == false && x.Lepta != null).Sum(x => x.Lepta!.Value);
            CalendarModalEditsApousia = false;
        }
        else if (CalendarModalEditsAstheneia)
        {
            // Only whole sickness days are counted. Partial sickness entries add nothing to any
            // total.
            Model.ImeresAstheneias = Model.DedomenaAstheneias.Count(x => x.OlokliriImera == true);
            CalendarModalEditsAstheneia = false;
        }
        else
        {
            // Reached when the modal closes with no edit flag set; it resets all calendar state
            // defensively.
            IsCalendarModalOpen = false;
            SelectedDays = null;
            CalendarModalEditsApergia = false;
            CalendarModalEditsApousia = false;
            CalendarModalEditsAstheneia = false;
        }
        StateHasChanged();
    }

    /// <summary>
    /// Replaces the overtime list on the Model object. DedomenaYperorionAnaKlimakio must not be
    /// null here, or the assignment throws. The change is persisted only on save.
    /// </summary>
    private void OnYperoriesChanged(List<YpologismosYperoriasListDto> lst)
    {
        Model.DedomenaYperorionAnaKlimakio.YpologismoiYperorias = lst;
        StateHasChanged();
    }

    /// <summary>
    /// Checks if current working employee has both absence or sickness and strike on the same day
    /// </summary>
    /// <param name="parousiologioErgazomenos"></param>
    /// <returns>A date list of days that absence and strike are both selected. Else empty list</returns>
    private List<DateTime> ImeresPouApergiaKaiApousiaEpikaliptontai(ParousiologioErgazomenosDto parousiologioErgazomenos)
    {
        // If all three lists are still null, no overlap is reported and an empty list is
        // returned. A single null list counts as empty. The lists only become non-null when their
        // calendar is opened in OpenCalendarModal.
        if (parousiologioErgazomenos.DedomenaApousion == null && parousiologioErgazomenos.DedomenaApergion == null && parousiologioErgazomenos.DedomenaAstheneias == null) return new List<DateTime>();
        else
        {
            // Union drops entries that compare equal under SelectedDayDto's equality. The
            // remaining entries are grouped by Imerominia, and a date is reported when its group
            // holds two or more whole-day entries, whatever lists they came from. Example: a
            // whole-day strike and a 60-minute absence on the same date give a count of 1, so that
            // date is not reported.
            return (parousiologioErgazomenos.DedomenaApousion ?? new List<SelectedDayDto>()).Union(parousiologioErgazomenos.DedomenaApergion ?? new List<SelectedDayDto>()).Union(parousiologioErgazomenos.DedomenaAstheneias ?? new List<SelectedDayDto>()).GroupBy(x => x.Imerominia)
                .Where(y => y.Count(z => z.OlokliriImera == true) > 1).Select(w => w.FirstOrDefault().Imerominia).ToList();
        }
    }
}
