/*
 * Renders, through a hand-written render tree, the basic payroll details of one employee: year and
 * month, the period dates, optional insurance days, Apergia and Apousia totals, working time, a
 * sickness summary and a comment box. The Apergia and Apousia totals come from a calendar modal.
 * SelectedDays points at the same list object as Model.DedomenaApergion or Model.DedomenaApousion,
 * so the calendar child edits the model's list in place. The CalendarModalEdits flags record which
 * list is open, and CloseCalendarModal reads them to recompute the day and minute totals. The
 * sickness modal sends the form data to YpologismosMisthodosiasHttpservice, stores the returned
 * data in Model and raises OnMustChangeCalculateYpologismo. Model is dereferenced without null
 * checks, so it must be set before the first render.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

/// <summary>
/// Blazor applies a Layout attribute only when the component is rendered as a routed page; when it
/// is used as a child component the attribute has no effect.
/// </summary>
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public class YMErgazomenosDetailBasicInfo : ComponentBase
{
    /// <summary>
    /// Backing store for the YpologismosMisthodosias parameter. CalendarDate reads this field
    /// directly.
    /// </summary>
    private YpologismosMisthodosiasDto _ypologismosMisthodosias;

    [Parameter]
    public bool IsAnadromikoView { get; set; }
    [Parameter]
    public bool IsMyMisthodosiaView { get; set; }
    [Parameter]
    public EidosMisthodosiasIstorikoDto EidosMisthodosiasIstoriko { get; set; }

    [Parameter]
    public bool IsYpologismosEditable { get; set; }

    [Parameter]
    public bool IsYpologismosAstheneias { get; set; }
    /// <summary>
    /// Passed to the sickness child form. It is true only when sickness calculation is requested
    /// and the model reports IsOromisthio.
    /// </summary>
    public bool IsYpologismosAstheneiasOromisthiou => IsYpologismosAstheneias && Model.IsOromisthio;

    [Parameter]
    public YpologismosMisthodosiasErgazomenosDetailDto Model { get; set; }

    [Parameter]
    public YpologismosMisthodosiasDto YpologismosMisthodosias
    {
        get { return _ypologismosMisthodosias; }
        set
        {
            _ypologismosMisthodosias = value;


        }
    }

    /// <summary>
    /// False when EidosMisthodosiasIstoriko is null. It decides both whether the insurance-days
    /// column is shown and how wide the date columns are.
    /// </summary>
    private bool hasImeresAsfalisis => EidosMisthodosiasIstoriko?.EcheiImeresAsfalisis ?? false;

    /// <summary>
    /// Set to true by a double-click on the read-only insurance-days span. It is set back to false
    /// by OnImeresAsfalisisChanged.
    /// </summary>
    public bool IsImeresAsfalisisEditable { get; set; }
    /// <summary>
    /// Runs when the numeric box reports a change. ValueChanged has already written the new value
    /// into Model. This handler then flags it as user-edited, which shows the badge, and switches
    /// back to the read-only span.
    /// </summary>
    private void OnImeresAsfalisisChanged()
    {
        Model.IsImeresAsfalisisUserEdited = true;
        IsImeresAsfalisisEditable = false;
        StateHasChanged();
    }

    [Parameter]
    public EventCallback<YpologismosMisthodosiasErgazomenosDetailDto> OnMustChangeCalculateYpologismo { get; set; }

    [Inject]
    public IToaster Toaster { get; set; }

    [Inject]
    public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpservice { get; set; }

    /// <summary>
    /// Open state for the sickness modal. It is set in OpenApodochesAstheneiasFormaModal and
    /// cleared in CloseApodochesAstheneiasFormaModal.
    /// </summary>
    public bool IsAstheneiaModalOpen { get; set; }
    public bool IsCalendarModalOpen { get; set; }
    /// <summary>
    /// At most one of these two flags is true at a time. CloseCalendarModal uses them to decide
    /// which list's totals to recompute.
    /// </summary>
    public bool CalendarModalEditsApousia { get; set; }
    public bool CalendarModalEditsApergia { get; set; }
    /// <summary>
    /// First day of the payroll month, given to both child forms. For Minas 5 it yields day 1 of
    /// month 5 of Etos. If YpologismosMisthodosias or Minas is null, it falls back to the current
    /// date and time rather than a month start. A Minas outside 1–12 makes the DateTime constructor
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public DateTime CalendarDate
    {
        get
        {
            DateTime calmodelDate = DateTime.Now;
            if (_ypologismosMisthodosias != null)
            {
                if (_ypologismosMisthodosias.Minas != null)
                {
                    calmodelDate = new DateTime(_ypologismosMisthodosias.Etos, _ypologismosMisthodosias.Minas.Value, 1);

                }
            }
            return calmodelDate;
        }
    }
    /// <summary>
    /// Not a copy: this holds the same list instance as one of the model's lists, so changes the
    /// calendar makes appear directly in Model.
    /// </summary>
    public List<SelectedDayDto> SelectedDays { get; set; }

    /// <summary>
    /// Creates the Apergia list on first use, so the calendar always receives a list it can add to.
    /// It then marks Apergia as the list being edited and opens the modal.
    /// </summary>
    public void OpenCalendarModalForApergia()
    {
        if (Model.DedomenaApergion == null)
        {
            Model.DedomenaApergion = new List<SelectedDayDto>();
        }
        SelectedDays = Model.DedomenaApergion;
        CalendarModalEditsApergia = true;
        CalendarModalEditsApousia = false;

        IsCalendarModalOpen = true;
        StateHasChanged();

    }
    /// <summary>
    /// Mirror of OpenCalendarModalForApergia for the Apousia list. It sets the flags the other way
    /// round so that only Apousia totals are recomputed on close.
    /// </summary>
    public void OpenCalendarModalForApousia()
    {
        if (Model.DedomenaApousion == null)
        {
            Model.DedomenaApousion = new List<SelectedDayDto>();
        }
        SelectedDays = Model.DedomenaApousion;
        CalendarModalEditsApergia = false;
        CalendarModalEditsApousia = true;

        IsCalendarModalOpen = true;
        StateHasChanged();

    }


    /// <summary>
    /// Called when the calendar modal closes. It first rejects any day marked both Apergia and
    /// Apousia. Only if there is no overlap does it clear the modal state and recompute the totals
    /// of the list that was edited.
    /// </summary>
    public void CloseCalendarModal()
    {
        var epikalupsi = Model.ImeresPouApergiaKaiApousiaEpikaliptontai();
        // On an overlap, the error toast lists every clashing date as dd/MM/yyyy, joined by commas
        // without spaces, with plural wording when more than one date clashes. The early return
        // leaves IsCalendarModalOpen, SelectedDays and both edit flags as they were.
        if (epikalupsi.Count() > 0)
        {
            var hmeromhnies = string.Join(',', epikalupsi.Select(x => x.ToString("dd/MM/yyyy")));
            var txt = (epikalupsi.Count() > 1 ? "Στις ημερομηνίες " : "Στην ημερομηνία ") + hmeromhnies + " υπάρχει απεργία και απουσία";

            Toaster.Error(txt, "Σφάλμα");

            return;
        }



        IsCalendarModalOpen = false;
        SelectedDays = null;
        if (CalendarModalEditsApergia)
        {
            // Full-day entries count as days. Partial entries add their minutes, and a partial
            // entry with null Lepta adds nothing. For example, entries {whole day, partial 90,
            // partial null} give ImeresApergias 1 and LeptaApergias 90.
            Model.ImeresApergias = Model.DedomenaApergion.Where(x => x.OlokliriImera).Count();
            Model.LeptaApergias = Model.DedomenaApergion.Where(x => !x.OlokliriImera && x.Lepta != null).Sum(x => x.Lepta.Value);
            CalendarModalEditsApergia = false;
        }
        else if (CalendarModalEditsApousia)
        {
            // Same rule as for Apergia, applied to the Apousia list.
            Model.ImeresApousias = Model.DedomenaApousion.Where(x => x.OlokliriImera).Count();
            Model.LeptaApousias = Model.DedomenaApousion.Where(x => !x.OlokliriImera && x.Lepta != null).Sum(x => x.Lepta.Value);
            CalendarModalEditsApousia = false;

        }
        else
        {
            // Reached when the modal closes while neither edit flag is set. No totals change; only
            // the modal state is cleared.
            IsCalendarModalOpen = false;
            SelectedDays = null;
            CalendarModalEditsApergia = false;
            CalendarModalEditsApousia = false;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Lazily creates the sickness form data before opening the modal. The constructor receives the
    /// contract type's AstheniaTroposPerikopisImeromisthiou, falling back to Misthologio when
    /// Symvasi or EidosSymvasis is null. A null StoicheiaMisthodosiasAstheneias is replaced with an
    /// empty list so the child form can bind to it.
    /// </summary>
    private void OpenApodochesAstheneiasFormaModal()
    {
        if (Model.DedomenaFormasAstheneias == null)
        {
            Model.DedomenaFormasAstheneias = new DedomenaFormasAstheneiasDto(Model.Symvasi?.EidosSymvasis?.AstheneiaTroposPerikopisImeromisthiou ?? FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel.AstheneiaTroposPerikopisImeromisthiou.Misthologio)
            { StoicheiaMisthodosiasAstheneias = new List<YpologismenoStoicheioMisthodosiasExtendedDto>() };
        }
        else if (Model.DedomenaFormasAstheneias.StoicheiaMisthodosiasAstheneias == null)
        {
            Model.DedomenaFormasAstheneias.StoicheiaMisthodosiasAstheneias = new List<YpologismenoStoicheioMisthodosiasExtendedDto>();
        }
        IsAstheneiaModalOpen = true;
    }

    /// <summary>
    /// Bound to both the modal's ModalClosed and the child's OnCloseClicked. When the view is
    /// editable and not Anadromiko, it recalculates before closing. Otherwise it only closes.
    /// </summary>
    private async Task CloseApodochesAstheneiasFormaModal()
    {
        // The calculation is awaited before IsAstheneiaModalOpen is cleared, so Model and the
        // parent are updated by the time the modal disappears.
        if (IsYpologismosEditable && !IsAnadromikoView)
        {
            await OnCalculateAstheniaClicked(Model.DedomenaFormasAstheneias);
        }
        IsAstheneiaModalOpen = false;
        StateHasChanged();
    }
    /// <summary>
    /// Sends the sickness form to the server as a special-form calculation. The whole
    /// DedomenaFormasAstheneiasDto is serialized to a JSON string, and the period comes from
    /// Model's dates. This method is also invoked by the child's OnCalculateClicked.
    /// </summary>
    public async Task OnCalculateAstheniaClicked(DedomenaFormasAstheneiasDto dedomenaFormasAstheneias)
    {
        var request = new ProxeirosYpologismosMisthodosiasByDedomenaFormasRequestDto()
        {
            EidosMisthodosiasId = this.YpologismosMisthodosias.EidosMisthodosiasId,
            SymvasiIdForYpologismo = Model.SymvasiId,
            EidikiFormaYpologismou = FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel.EidikiFormaYpologismou.Astheneies,
            DedomenasEidikisFormasYpologismou = JsonSerializer.Serialize<DedomenaFormasAstheneiasDto>(dedomenaFormasAstheneias),
            ImerominiaApoYpologismou = Model.ImerominiaApo,
            ImerominiaEosYpologismou = Model.ImerominiaEos

        };

        var response = await this.YpologismosMisthodosiasHttpservice.YpologismosByEidikiForma(request);
        // When the response is null, Model keeps its current form data and the parent is not
        // notified. Otherwise the server's sickness data replaces the local data before the parent
        // is told to recalculate.
        if (response != null)
        {
            Model.DedomenaFormasAstheneias = response.DedomenaFormasAstheneias;
            await OnMustChangeCalculateYpologismo.InvokeAsync(Model);
        }

        StateHasChanged();

    }

    /// <summary>
    /// Sequence numbers are fixed literals, and Blazor's diffing relies on each number staying tied
    /// to its source position. Each conditional branch therefore uses its own numbers; renumbering
    /// or reusing them can corrupt re-rendering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Period and dates
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row form-group");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-md-2");
        builder.AddMarkupContent(4, "<label>Έτος</label>");
        builder.OpenElement(5, "input");
        builder.AddAttribute(6, "class", "form-control");
        builder.AddAttribute(7, "type", "text");
        builder.AddAttribute(8, "disabled");
        // A null Etos yields a null attribute value, which Blazor omits, so the box renders empty.
        builder.AddAttribute(9, "value", YpologismosMisthodosias?.Etos);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "col-md-2");
        builder.AddMarkupContent(13, "<label>Μήνας</label>");
        builder.OpenElement(14, "input");
        builder.AddAttribute(15, "class", "form-control");
        builder.AddAttribute(16, "type", "text");
        builder.AddAttribute(17, "disabled");
        builder.AddAttribute(18, "value", DateTimeHelper.GetMonthName(YpologismosMisthodosias?.Minas));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(20, "div");
        // Keeps the row at 12 Bootstrap columns: 2+2+3+3+2 with the insurance-days column, or
        // 2+2+4+4 without it.
        builder.AddAttribute(21, "class", hasImeresAsfalisis ? "col-md-3" : "col-md-4");
        builder.AddMarkupContent(22, "<label>Από</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(23);
        builder.AddAttribute(24, "Class", "form-control");
        // Both pickers are disabled, so the dates are display-only even though ValueChanged is
        // wired to write back to Model.
        builder.AddAttribute(25, "Enabled", false);
        builder.AddAttribute(26, "Value", Model.ImerominiaApo);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApo = value));
        builder.AddAttribute(28, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", hasImeresAsfalisis ? "col-md-3" : "col-md-4");
        builder.AddMarkupContent(32, "<label>Εώς</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(33);
        builder.AddAttribute(34, "Class", "form-control");
        builder.AddAttribute(35, "Enabled", false);
        builder.AddAttribute(36, "Value", Model.ImerominiaEos);
        builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaEos = value));
        builder.AddAttribute(38, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaEos));
        builder.CloseComponent();
        builder.CloseElement();

        // The insurance-days column exists only when EidosMisthodosiasIstoriko has
        // EcheiImeresAsfalisis.
        if (hasImeresAsfalisis)
        {
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "col-md-2");
            builder.OpenElement(41, "label");
            builder.AddMarkupContent(42, "Ημέρες Ασφάλισης");
            if (Model.IsImeresAsfalisisUserEdited)
            {
                builder.AddMarkupContent(43, "<span class=\"badge badge-light mx-1\"><i class=\"fa-solid fa-user-pen\"></i> <strong>Τροποποιημένο απο Χρήστη</strong></span>");
            }
            builder.CloseElement();
            // In Anadromiko view the span is always shown. A double-click still sets
            // IsImeresAsfalisisEditable, but it has no visible effect.
            if (!IsImeresAsfalisisEditable || IsAnadromikoView)
            {
                builder.OpenElement(44, "span");
                builder.AddAttribute(45, "class", "form-control");
                builder.AddAttribute(46, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsImeresAsfalisisEditable = true));
                builder.AddContent(47, Model.ImeresAsfalisis);
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<TelerikNumericTextBox<int?>>(48);
                builder.AddAttribute(49, "Class", "form-control");
                builder.AddAttribute(50, "OnChange", EventCallback.Factory.Create<object>(this, OnImeresAsfalisisChanged));
                // Caps entry at 25; no minimum is set, and the value may be null.
                builder.AddAttribute(51, "Max", (int?)25);
                builder.AddAttribute(52, "Value", Model.ImeresAsfalisis);
                builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.ImeresAsfalisis = value));
                builder.AddAttribute(54, "ValueExpression", (Expression<Func<int?>>)(() => Model.ImeresAsfalisis));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        builder.CloseElement();

        // Strike, absence and working time
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "row form-group mb-2");
        // The Apergia fields appear only when the payroll type has EcheiApergia.
        if (EidosMisthodosiasIstoriko != null && EidosMisthodosiasIstoriko.EcheiApergia)
        {
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "col-md-2");
            builder.AddMarkupContent(60, "<label>Ημέρες Απεργίας</label>");
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "input-group");
            builder.OpenElement(63, "input");
            builder.AddAttribute(64, "class", "form-control");
            builder.AddAttribute(65, "type", "number");
            // The disabled input only displays the value; ImeresApergias changes through the
            // calendar modal and CloseCalendarModal.
            builder.AddAttribute(66, "disabled", "disabled");
            builder.AddAttribute(67, "max", "25");
            builder.AddAttribute(68, "value", BindConverter.FormatValue(Model.ImeresApergias, CultureInfo.InvariantCulture));
            builder.AddAttribute(69, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => Model.ImeresApergias = value), Model.ImeresApergias, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            // The calendar button is hidden in Anadromiko and MyMisthodosia views, and when the
            // model has ExeiParousiologioApergias.
            if (!IsAnadromikoView && !IsMyMisthodosiaView && !Model.ExeiParousiologioApergias)
            {
                builder.OpenElement(70, "div");
                builder.AddAttribute(71, "class", "input-group-append");
                builder.OpenElement(72, "button");
                builder.AddAttribute(73, "class", "btn btn-secondary");
                builder.AddAttribute(74, "type", "button");
                builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenCalendarModalForApergia));
                builder.AddMarkupContent(76, "<i class=\"far fa-calendar-alt\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "col-md-2");
            builder.AddMarkupContent(80, "<label>Λεπτά Απεργίας</label>");
            builder.OpenElement(81, "input");
            builder.AddAttribute(82, "class", "form-control");
            builder.AddAttribute(83, "type", "text");
            builder.AddAttribute(84, "disabled", "disabled");
            builder.AddAttribute(85, "value", BindConverter.FormatValue(Model.LeptaApergias));
            builder.AddAttribute(86, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => Model.LeptaApergias = value), Model.LeptaApergias));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }
        if (EidosMisthodosiasIstoriko != null && EidosMisthodosiasIstoriko.EcheiApousia)
        {
            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "col-md-2");
            builder.AddMarkupContent(89, "<label>Ημέρες Απουσίας</label>");
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "input-group");
            builder.OpenElement(92, "input");
            builder.AddAttribute(93, "class", "form-control");
            builder.AddAttribute(94, "type", "number");
            builder.AddAttribute(95, "disabled", "disabled");
            builder.AddAttribute(96, "max", "25");
            builder.AddAttribute(97, "value", BindConverter.FormatValue(Model.ImeresApousias, CultureInfo.InvariantCulture));
            builder.AddAttribute(98, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => Model.ImeresApousias = value), Model.ImeresApousias, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            // Same visibility rule as the Apergia button, using ExeiParousiologioApousias.
            if (!IsAnadromikoView && !IsMyMisthodosiaView && !Model.ExeiParousiologioApousias)
            {
                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "input-group-append");
                builder.OpenElement(101, "button");
                builder.AddAttribute(102, "class", "btn btn-secondary");
                builder.AddAttribute(103, "type", "button");
                builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenCalendarModalForApousia));
                builder.AddMarkupContent(105, "<i class=\"far fa-calendar-alt\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "col-md-2");
            builder.AddMarkupContent(108, "<label>Λεπτά Απουσίας</label>");
            builder.OpenElement(109, "input");
            builder.AddAttribute(110, "class", "form-control");
            builder.AddAttribute(111, "type", "text");
            builder.AddAttribute(112, "disabled", "disabled");
            builder.AddAttribute(113, "value", BindConverter.FormatValue(Model.LeptaApousias));
            builder.AddAttribute(114, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => Model.LeptaApousias = value), Model.LeptaApousias));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(115, "div");
        builder.AddAttribute(116, "class", "col-md-2");
        builder.AddMarkupContent(117, "<label>Ώρες Εβδομαδιαίας Εργασίας</label>");
        builder.OpenElement(118, "input");
        builder.AddAttribute(119, "class", "form-control");
        builder.AddAttribute(120, "type", "text");
        builder.AddAttribute(121, "disabled", "disabled");
        // Splits weekly minutes into hours and remainder. For an integer total of 2430, this reads
        // 40 hours and 30 minutes.
        builder.AddAttribute(122, "value", (Model.LeptaErgasiasEvdomadas / 60).ToString() + " Ώρες " + (Model.LeptaErgasiasEvdomadas % 60).ToString() + " Λεπτά");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(124, "div");
        builder.AddAttribute(125, "class", "col-md-2");
        builder.AddMarkupContent(126, "<label>Ημέρες Εργασίας</label>");
        builder.OpenElement(127, "input");
        builder.AddAttribute(128, "class", "form-control");
        builder.AddAttribute(129, "type", "text");
        builder.AddAttribute(130, "disabled", "disabled");
        // Working days shown are ImeresErgasias minus Apergia and Apousia days, so 22 − 2 − 1
        // shows 19. The (int) cast drops any fractional part.
        builder.AddAttribute(131, "value", (int)(Model.ImeresErgasias - Model.ImeresApergias - Model.ImeresApousias));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Sickness
        if (EidosMisthodosiasIstoriko != null && EidosMisthodosiasIstoriko.EcheiApodochesAstheneias)
        {
            builder.OpenElement(132, "div");
            builder.AddAttribute(133, "class", "row form-group");
            builder.OpenElement(134, "div");
            builder.AddAttribute(135, "class", "col-md-2 d-flex justify-content-between");
            builder.OpenElement(136, "button");
            builder.AddAttribute(137, "type", "button");
            builder.AddAttribute(138, "class", "my-0 btn btn-sm btn-primary");
            builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenApodochesAstheneiasFormaModal));
            builder.AddMarkupContent(140, "<i class=\"fas fa-eye\"></i> Προβολή Υπολογισμού Ασθένειας");
            builder.CloseElement();
            builder.CloseElement();
            if (Model.DedomenaFormasAstheneias != null)
            {
                builder.OpenElement(141, "div");
                builder.AddAttribute(142, "class", "col-md-2");
                builder.AddMarkupContent(143, "<label>Ημέρες Ασθένειας</label>");
                builder.OpenElement(144, "input");
                builder.AddAttribute(145, "class", "form-control");
                builder.AddAttribute(146, "type", "text");
                builder.AddAttribute(147, "disabled", "disabled");
                builder.AddAttribute(148, "value", Model.DedomenaFormasAstheneias.ImeresAstheneias);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "col-md-2");
                builder.AddMarkupContent(152, "<label>Ασθένειες Έτους</label>");
                builder.OpenElement(153, "input");
                builder.AddAttribute(154, "class", "form-control");
                builder.AddAttribute(155, "type", "text");
                builder.AddAttribute(156, "disabled", "disabled");
                builder.AddAttribute(157, "value", Model.DedomenaFormasAstheneias.ProigoumenesAstheneiesEtous);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(159, "div");
                builder.AddAttribute(160, "class", "col-md-2");
                builder.AddMarkupContent(161, "<label>Ποσό Επιδότησης ΙΚΑ</label>");
                builder.OpenElement(162, "input");
                builder.AddAttribute(163, "class", "form-control text-right");
                builder.AddAttribute(164, "type", "text");
                builder.AddAttribute(165, "disabled", "disabled");
                // Amounts are formatted as currency with the el-GR culture held in the cultureInfo
                // field.
                builder.AddAttribute(166, "value", string.Format(cultureInfo, "{0:C}", Model.DedomenaFormasAstheneias.PosoEpidotisisIka));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(168, "div");
                builder.AddAttribute(169, "class", "col-md-2");
                builder.AddMarkupContent(170, "<label>Ποσό Αποδοχών Ασθ.</label>");
                builder.OpenElement(171, "input");
                builder.AddAttribute(172, "class", "form-control text-right");
                builder.AddAttribute(173, "type", "text");
                builder.AddAttribute(174, "disabled", "disabled");
                builder.AddAttribute(175, "value", string.Format(cultureInfo, "{0:C}", Model.DedomenaFormasAstheneias.PosoApodoxonAsthenias));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(177, "div");
                builder.AddAttribute(178, "class", "col-md-2");
                builder.AddMarkupContent(179, "<label>Ασφαλιστικά</label>");
                builder.OpenElement(180, "input");
                builder.AddAttribute(181, "class", "form-control");
                builder.AddAttribute(182, "type", "text");
                builder.AddAttribute(183, "disabled", "disabled");
                builder.AddAttribute(184, "value", Model.DedomenaFormasAstheneias.ImeresAsfalisisAstheneias);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // Comments
        builder.OpenElement(185, "div");
        builder.AddAttribute(186, "class", "row form-group");
        builder.OpenElement(187, "div");
        builder.AddAttribute(188, "class", "col-md-12");
        builder.AddMarkupContent(189, "<label>Σχόλια</label>");
        builder.OpenElement(190, "textarea");
        builder.AddAttribute(191, "class", "form-control");
        // The only editable field on this form. Its value is written to Model.Scholio on the
        // textarea's change event, which fires when it loses focus.
        builder.AddAttribute(192, "value", BindConverter.FormatValue(Model.Scholio));
        builder.AddAttribute(193, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => Model.Scholio = value), Model.Scholio));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Calendar modal
        builder.OpenComponent<Modal>(195);
        builder.AddAttribute(196, "Title", "Ημερολόγιο");
        builder.AddAttribute(197, "FixedWidth", "350px");
        builder.AddAttribute(198, "IsOpen", IsCalendarModalOpen);
        builder.AddAttribute(199, "ModalClosed", EventCallback.Factory.Create<bool>(this, CloseCalendarModal));
        builder.AddAttribute(200, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<ExtraFormes.CalendarImeron>(201);
            childBuilder.AddAttribute(202, "SelectedDays", SelectedDays);
            childBuilder.AddAttribute(203, "CalendarDate", CalendarDate);
            childBuilder.AddAttribute(204, "IsEditable", IsYpologismosEditable && !IsAnadromikoView);
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Sickness modal
        builder.OpenComponent<Modal>(206);
        builder.AddAttribute(207, "Title", "Υπολογισμός Ασθένειας");
        builder.AddAttribute(208, "WindowSize", "lg");
        builder.AddAttribute(209, "IsOpen", IsAstheneiaModalOpen);
        builder.AddAttribute(210, "ModalClosed", EventCallback.Factory.Create<bool>(this, CloseApodochesAstheneiasFormaModal));
        builder.AddAttribute(211, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<EidikesFormes.EidikiFormaAstheneias>(212);
            // This is null until OpenApodochesAstheneiasFormaModal runs or the model arrives with
            // sickness data.
            childBuilder.AddAttribute(213, "Model", Model.DedomenaFormasAstheneias);
            childBuilder.AddAttribute(214, "IsYpologismosEditable", IsYpologismosEditable && !IsAnadromikoView && !Model.ExeiParousiologioAstheneias);
            childBuilder.AddAttribute(215, "IsYpologismosAstheneiasOromisthiou", IsYpologismosAstheneiasOromisthiou);
            childBuilder.AddAttribute(216, "CalendarDate", CalendarDate);
            childBuilder.AddAttribute(217, "OnCalculateClicked", EventCallback.Factory.Create<DedomenaFormasAstheneiasDto>(this, OnCalculateAstheniaClicked));
            childBuilder.AddAttribute(218, "OnCloseClicked", EventCallback.Factory.Create(this, CloseApodochesAstheneiasFormaModal));
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// GetCultureInfo returns a cached, read-only culture instance. The field is set at
    /// construction, so it is ready before the first render.
    /// </summary>
    public CultureInfo cultureInfo = CultureInfo.GetCultureInfo("el-GR");


}
