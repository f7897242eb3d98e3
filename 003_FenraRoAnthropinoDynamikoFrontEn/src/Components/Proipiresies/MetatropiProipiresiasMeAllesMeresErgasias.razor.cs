/*
 * Renders, in code and without Razor markup, a form that turns a service period between two dates
 * into years, months and days under two working-days-per-month counts. The dates and the converted
 * figures live on ProypiresiesStateService.toAddDto and are shared with other users of that
 * service; the entered old breakdown and both per-month counts are held as properties of the
 * component. Clicking the convert button runs OnCalcMePaliesImeresClicked, which fills both
 * breakdowns from one total. The save button hands off to the service.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies;

[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class MetatropiProipiresiasMeAllesMeresErgasias : ComponentBase
{
    /// <summary>
    /// A thin flexible bar that stretches across the rest of each section heading row, after the
    /// label.
    /// </summary>
    private const string SeparatorMarkup =
        "<span style=\"display: inline-block; flex: 1; height: 2px; background-image: linear-gradient(270deg, #243b55, #141e30);\"></span>";

    /// <summary>
    /// This must be supplied by the parent; every render and the conversion read it without a null
    /// check.
    /// </summary>
    [Parameter]
    public ProypiresiesStateService ProypiresiesStateService { get; set; }
    /// <summary>
    /// Total days from the last conversion, shown in a disabled input, so only
    /// OnCalcMePaliesImeresClicked changes it.
    /// </summary>
    public int SynoloImeron { get; set; }
    public int EtiPalia { get; set; }
    public int MinesPalia { get; set; }
    public int ImeresPalia { get; set; }
    /// <summary>
    /// The defaults 25 and 30 are the old and new working days per month that are used until the
    /// user edits them.
    /// </summary>
    public int ImeresErgasiasPalies { get; set; } = 25;
    public int ImeresErgasiasNees { get; set; } = 30;

    /// <summary>
    /// Top-level sequence numbers are fixed literals in ascending order so Blazor's diff can match
    /// frames between renders; each helper call takes one number and opens its own region.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12 form-group align-items-end row mb-2");
        // The ValueExpression lambda points at the same model property that the setter writes, so
        // the picker can tie the value to that field.
        AddDatePicker(builder, 2, "Ημ/νία Από", ProypiresiesStateService.toAddDto.Model.Apo,
            value => ProypiresiesStateService.toAddDto.Model.Apo = value,
            () => ProypiresiesStateService.toAddDto.Model.Apo);
        AddDatePicker(builder, 3, "Ημ/νία Έως", ProypiresiesStateService.toAddDto.Model.Eos,
            value => ProypiresiesStateService.toAddDto.Model.Eos = value,
            () => ProypiresiesStateService.toAddDto.Model.Eos);
        // Passing a null culture leaves the formatting and parsing choice to BindConverter for
        // these text-typed inputs.
        AddInputField(builder, 4, "Παλιό Σύνολο Ημερών Εργασίας Μήνα", "text", ImeresErgasiasPalies,
            value => ImeresErgasiasPalies = value, null);
        AddInputField(builder, 5, "Σύνολο Ημερών", "text", SynoloImeron,
            value => SynoloImeron = value, null, disabled: true);
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12 form-group row");
        AddSectionHeader(builder, 8, "Σύνολο Ημερών με ", ImeresErgasiasPalies);
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "col-12 form-group align-items-end row mb-2");
        AddInputField(builder, 11, "Έτη", "number", EtiPalia,
            value => EtiPalia = value, CultureInfo.InvariantCulture);
        AddInputField(builder, 12, "Μήνες", "number", MinesPalia,
            value => MinesPalia = value, CultureInfo.InvariantCulture);
        AddInputField(builder, 13, "Ημέρες", "number", ImeresPalia,
            value => ImeresPalia = value, CultureInfo.InvariantCulture);
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "col-3");
        builder.OpenElement(16, "button");
        builder.AddAttribute(17, "type", "button");
        builder.AddAttribute(18, "class", "btn btn-primary m-0");
        // With this component as receiver, Blazor re-renders it after the handler runs.
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCalcMePaliesImeresClicked));
        builder.AddContent(20, "Μετατροπή");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "col-12 form-group row");
        AddSectionHeader(builder, 23, "Νέο Σύνολο Ημερών με ", ImeresErgasiasNees);
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "col-12 form-group align-items-end row mb-2");
        // These three inputs are bound straight to the shared DTO, so hand edits here replace the
        // computed values.
        AddInputField(builder, 26, "Έτη", "number", ProypiresiesStateService.toAddDto.ConvertedEti,
            value => ProypiresiesStateService.toAddDto.ConvertedEti = value, CultureInfo.InvariantCulture);
        AddInputField(builder, 27, "Μήνες", "number", ProypiresiesStateService.toAddDto.ConvertedMines,
            value => ProypiresiesStateService.toAddDto.ConvertedMines = value, CultureInfo.InvariantCulture);
        AddInputField(builder, 28, "Ημέρες", "number", ProypiresiesStateService.toAddDto.ConvertedImeres,
            value => ProypiresiesStateService.toAddDto.ConvertedImeres = value, CultureInfo.InvariantCulture);
        // Changing this count after a conversion does not recompute the fields above; the convert
        // button must be clicked again.
        AddInputField(builder, 29, "Νέο Σύνολο Ημερών Εργασίας Μήνα", "number", ImeresErgasiasNees,
            value => ImeresErgasiasNees = value, CultureInfo.InvariantCulture);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
        builder.OpenComponent<EgButton>(32);
        // Saving is left to the service; with this component as receiver, it re-renders
        // afterwards.
        builder.AddAttribute(33, "OnClickButton", EventCallback.Factory.Create(this, ProypiresiesStateService.OnSaveConvertClicked));
        builder.AddAttribute(34, "ButtonText", "Αποθήκευση Μετατροπής");
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void AddDatePicker(RenderTreeBuilder builder, int sequence, string label, DateTime? value,
        Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression)
    {
        // The region gives the helper its own sequence space, so its internal numbers can start at
        // 0 on every call.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-3");
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(3);
        builder.AddAttribute(4, "Class", "form-control");
        builder.AddAttribute(5, "Value", value);
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
        builder.AddAttribute(7, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The value rendered on the input and the change binder both come from the same int and
    /// culture, so the text shown round-trips through that culture.
    /// </summary>
    private void AddInputField(RenderTreeBuilder builder, int sequence, string label, string type, int value,
        Action<int> setValue, CultureInfo culture, bool disabled = false)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-3");
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenElement(3, "input");
        builder.AddAttribute(4, "class", "form-control");
        builder.AddAttribute(5, "type", type);
        // The attribute is added only when needed, because a disabled attribute disables the input
        // whatever its value is.
        if (disabled)
        {
            builder.AddAttribute(6, "disabled", "true");
        }
        builder.AddAttribute(7, "value", BindConverter.FormatValue(value, culture));
        // The binder parses the changed text into an int and passes it to setValue; the current
        // value is given so that a failed parse can fall back to it.
        builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value, culture));
        // This marks the value attribute as one the onchange handler updates, which keeps the
        // browser's value and the render tree in step.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void AddSectionHeader(RenderTreeBuilder builder, int sequence, string text, int imeresErgasias)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12 form-group d-flex align-items-center my-2");
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "mr-2");
        builder.AddContent(4, text);
        // The label reads text, then the count, then the suffix; with the default 25 it shows
        // "Σύνολο Ημερών με 25 Εργάσιμες Ημέρες ανα Μήνα".
        builder.AddContent(5, imeresErgasias);
        builder.AddContent(6, " Εργάσιμες Ημέρες ανα Μήνα");
        builder.CloseElement();
        builder.AddMarkupContent(7, SeparatorMarkup);
        builder.CloseElement();
        builder.CloseRegion();
    }

    public void OnCalcMePaliesImeresClicked()
    {
        // If either date is missing, nothing is computed and every field keeps its value.
        if (ProypiresiesStateService.toAddDto.Model.Apo != null)
        {
            if (ProypiresiesStateService.toAddDto.Model.Eos != null)
            {
                // The casts are reached only after both null checks pass.
                SynoloImeron = ((DateTime)ProypiresiesStateService.toAddDto.Model.Apo).ApoEosSeImeres(
                    (DateTime)ProypiresiesStateService.toAddDto.Model.Eos, ImeresErgasiasPalies);
                // The one total is split twice: once by the old count into the local fields, and
                // then by the new count into the DTO. With the defaults, that means 25 and then
                // 30.
                EtiPalia = SynoloImeron.TmimaEti(ImeresErgasiasPalies);
                MinesPalia = SynoloImeron.TmimaMines(ImeresErgasiasPalies);
                ImeresPalia = SynoloImeron.TmimaImeres(ImeresErgasiasPalies);
                ProypiresiesStateService.toAddDto.ConvertedEti = SynoloImeron.TmimaEti(ImeresErgasiasNees);
                ProypiresiesStateService.toAddDto.ConvertedMines = SynoloImeron.TmimaMines(ImeresErgasiasNees);
                ProypiresiesStateService.toAddDto.ConvertedImeres = SynoloImeron.TmimaImeres(ImeresErgasiasNees);
                // The service's OnStateChanged callback is raised first, and StateHasChanged then
                // re-renders this component with the new values.
                ProypiresiesStateService.OnStateChanged.InvokeAsync();
                StateHasChanged();
            }
        }
    }
}
