/*
 * Renders a form for one new shift on the day in HmeraVardias and passes the filled KeliVardiasDto
 * to the parent through VardiaCreated. OnInitialized seeds Model from the parameters. After that,
 * each handler writes edits straight into Model: the description, the from/to time pickers, or the
 * hours and minutes inputs in total-time mode. Toggling the checkbox calls ResetModel and
 * re-renders to swap the inputs. Saving is refused with a toaster error while the description is
 * blank.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

[Layout(typeof(LayoutChooser))]
public class AddVardiaForm : ComponentBase
{
    public KeliVardiasDto Model { get; set; } = new();
    [Parameter]
    public DateTime HmeraVardias { get; set; }
    [Parameter]
    public int? OrarioId { get; set; }
    [Parameter]
    public EventCallback<KeliVardiasDto> VardiaCreated { get; set; }
    /// <summary>
    /// Both pickers get Min and Max as bounds, 10:00 to 20:00. The handlers read only hour and
    /// minute from a pick, so the fixed date here never reaches Model.
    /// </summary>
    public System.DateTime Min = new System.DateTime(1900, 1, 1, 10, 0, 0);
    public System.DateTime Max = new System.DateTime(1900, 1, 1, 20, 0, 0);
    [Inject]
    private Sotsera.Blazor.Toaster.IToaster _toaster { get; set; }

    /// <summary>
    /// Runs once before the first render, so later changes to HmeraVardias do not re-seed Apo and
    /// Eos. The handlers do read the current HmeraVardias. Nothing here fills Ergazomenoi.
    /// </summary>
    protected override void OnInitialized()
    {
        Model.Apo = HmeraVardias;
        Model.Eos = HmeraVardias;
        Model.OrarioId = OrarioId;
        Model.SynoloChronou = false;
        Model.OrarioId = OrarioId;
        Model.Ergazomenoi = new List<ErgazomenosForVardiesDto>();
    }


    /// <summary>
    /// Casts the picked value to DateTime, so any other type throws. Keeps only hour and minute and
    /// puts them on the date of HmeraVardias, dropping its time. Example: a pick of 14:37:22 gives
    /// Apo = that day at 14:37:00.
    /// </summary>
    private void ApoPickerChanged(object apo)
    {
        var oraPicker = (System.DateTime)apo;
        var newTimeSpan = new System.TimeSpan(oraPicker.Hour, oraPicker.Minute, 0);
        Model.Apo = HmeraVardias;
        Model.Apo = Model.Apo.Date + newTimeSpan;

    }

    /// <summary>
    /// Adds the picked hour and minute to HmeraVardias as it is, without taking .Date, so any time
    /// already in HmeraVardias adds to the pick. At midnight a pick of 18:05 gives that day at
    /// 18:05:00.
    /// </summary>
    private void EosPickerChanged(object eos)
    {
        var oraPicker = (System.DateTime)eos;
        var newTimeSpan = new System.TimeSpan(oraPicker.Hour, oraPicker.Minute, 0);
        Model.Eos = HmeraVardias;
        Model.Eos = Model.Eos + newTimeSpan;

    }
    /// <summary>
    /// Replaces the hour of Eos and keeps its minutes and date. Empty or non-numeric input fails
    /// TryParse and leaves Eos unchanged. Hours past 23 roll over: 26 with 15 minutes gives the
    /// next day at 02:15.
    /// </summary>
    private void HoursChanged(ChangeEventArgs e)
    {
        if (e?.Value != null && int.TryParse(e.Value.ToString(), out var hours))
        {
            var newTimeSpan = new System.TimeSpan(hours, Model.Eos.Minute, 0);
            Model.Eos = Model.Eos.Date + newTimeSpan;
        }

    }
    /// <summary>
    /// Keeps the hour and date of Eos. Minutes of 60 or more roll into the hour: with hour 3, an
    /// entry of 60 gives 04:00.
    /// </summary>
    private void MinutesChanged(ChangeEventArgs e)
    {
        if (e?.Value != null && int.TryParse(e.Value.ToString(), out var minutes))
        {
            var newTimeSpan = new System.TimeSpan(Model.Eos.Hour, minutes, 0);
            Model.Eos = Model.Eos.Date + newTimeSpan;
        }
    }


    /// <summary>
    /// Only the description is checked, not the times. Nothing is done to the form after the
    /// callback runs.
    /// </summary>
    private async Task OnSaveClicked()
    {
        if (string.IsNullOrWhiteSpace(Model.Perigrafi))
        {
            _toaster.Error("Δεν εχετε Συμπληρώσει τα απαραίτητα πεδία");
            return;
        }
        if (Model is not null)
            await VardiaCreated.InvokeAsync(Model);
    }

    /// <summary>
    /// Used on checkbox toggle so values from one mode do not carry into the other. Both ends
    /// return to HmeraVardias, including any time it holds.
    /// </summary>
    private void ResetModel()
    {
        Model.Apo = HmeraVardias;
        Model.Eos = HmeraVardias;
    }

    /// <summary>
    /// Sequence numbers are fixed per source position. Each branch of the SynoloChronou check uses
    /// its own range, 24–48 and 49–74, so the diff can tell the two input sets apart.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row form-group mb-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12");
        builder.OpenComponent<RequiredLabel>(4);
        builder.AddAttribute(5, "LabelText", "Περιγραφή");
        builder.AddAttribute(6, "IsAsteriskVisible", true);
        builder.CloseComponent();
        builder.AddMarkupContent(7, "\r\n        ");
        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "text");
        builder.AddAttribute(10, "class", "form-control");
        builder.AddAttribute(11, "required");
        builder.AddAttribute(12, "value", BindConverter.FormatValue(Model.Perigrafi));
        // Binds on change, so Perigrafi updates when the field commits (blur or Enter), not on
        // each keystroke. SetUpdatesAttributeName marks this handler as the one that updates
        // value.
        builder.AddAttribute(13, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n\r\n");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "row form-group");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "col");
        builder.AddMarkupContent(19, "<label>Ανάθεση σαν σύνολο Χρόνου</label>\r\n        ");
        builder.OpenComponent<TelerikCheckBox<bool>>(20);
        builder.AddAttribute(21, "Value", Model.SynoloChronou);
        // The flag is set before the reset; the callback then triggers the re-render that swaps
        // the inputs.
        builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { Model.SynoloChronou = value; ResetModel(); }));
        builder.AddAttribute(23, "ValueExpression", (Expression<Func<bool>>)(() => Model.SynoloChronou));
        builder.CloseComponent();
        builder.CloseElement();
        // Toggling the checkbox re-renders and swaps the inputs. Apo and Eos are reset to the
        // shift day.
        if (!Model.SynoloChronou)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col");
            builder.OpenComponent<RequiredLabel>(26);
            builder.AddAttribute(27, "LabelText", "Από");
            builder.AddAttribute(28, "IsAsteriskVisible", true);
            builder.CloseComponent();
            builder.AddMarkupContent(29, "\r\n            ");
            builder.OpenComponent<TelerikTimePicker<DateTime>>(30);
            builder.AddAttribute(31, "Min", Min);
            builder.AddAttribute(32, "Max", Max);
            builder.AddAttribute(33, "Format", "hh:mm:ss tt");
            // Value flows one way only, so the picker shows Model.Apo as the handler last set it.
            builder.AddAttribute(34, "OnChange", EventCallback.Factory.Create<object>(this, ApoPickerChanged));
            builder.AddAttribute(35, "Value", Model.Apo);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n        ");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "col");
            builder.OpenComponent<RequiredLabel>(39);
            builder.AddAttribute(40, "LabelText", "Έως");
            builder.AddAttribute(41, "IsAsteriskVisible", true);
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n            ");
            builder.OpenComponent<TelerikTimePicker<DateTime>>(43);
            builder.AddAttribute(44, "Min", Min);
            builder.AddAttribute(45, "Max", Max);
            builder.AddAttribute(46, "Format", "hh:mm:ss tt");
            builder.AddAttribute(47, "OnChange", EventCallback.Factory.Create<object>(this, EosPickerChanged));
            builder.AddAttribute(48, "Value", Model.Eos);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "col");
            builder.OpenComponent<RequiredLabel>(51);
            builder.AddAttribute(52, "LabelText", "Ώρες");
            builder.AddAttribute(53, "IsAsteriskVisible", true);
            builder.CloseComponent();
            builder.AddMarkupContent(54, "\r\n            ");
            // No value attribute is rendered, so this input never shows Eos; it only feeds
            // HoursChanged on each keystroke.
            builder.OpenElement(55, "input");
            builder.AddAttribute(56, "type", "number");
            builder.AddAttribute(57, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, h => HoursChanged(h)));
            builder.AddAttribute(58, "class", "form-control");
            builder.AddAttribute(59, "min", "0");
            builder.AddAttribute(60, "required");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(61, "\r\n        ");
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "col");
            builder.OpenComponent<RequiredLabel>(64);
            builder.AddAttribute(65, "LabelText", "Λεπτά");
            builder.AddAttribute(66, "IsAsteriskVisible", true);
            builder.CloseComponent();
            builder.AddMarkupContent(67, "\r\n            ");
            builder.OpenElement(68, "input");
            builder.AddAttribute(69, "type", "number");
            builder.AddAttribute(70, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, m => MinutesChanged(m)));
            builder.AddAttribute(71, "class", "form-control");
            builder.AddAttribute(72, "min", "0");
            // These attributes only guide the browser; MinutesChanged accepts any parsed integer.
            builder.AddAttribute(73, "max", "60");
            builder.AddAttribute(74, "required");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(75, "\r\n\r\n");

        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
        builder.OpenElement(78, "button");
        builder.AddAttribute(79, "class", "btn btn-primary m-0 mr-1 px-3");
        builder.AddAttribute(80, "type", "button");
        // The EventCallback awaits OnSaveClicked and re-renders when it completes.
        builder.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
        builder.AddMarkupContent(82, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n    ");
        builder.CloseElement();
        builder.CloseElement();
    }
}
