/*
 * Wraps a Telerik text box as a two-way bound time field holding text such as "8:30", with an
 * optional label and a format warning under it. Edits from the text box go through TextBoxValue,
 * which stores the text in Value and raises ValueChanged so the parent's binding updates.
 * IsInputValid then decides at each render whether the warning appears. AllowOver24Hours widens
 * the accepted hours from 0–23 to any one- or two-digit number.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Resources;
using System.Text.RegularExpressions;
using Telerik.Blazor.Components;

namespace FenraRo.Blazor.NorlaVex.Components.TimeInput;

public class TimeInput : ComponentBase
{
    [Parameter]
    public string? CssClass { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public bool Disabled { get; set; } = false;

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    [Parameter()]
    public Expression<Func<string>>? ValueExpression { get; set; }

    [Parameter]
    public bool Required { get; set; }

    [Parameter]
    public bool AllowOver24Hours { get; set; }

    protected override void OnInitialized()
    {
    }

    public bool IsInputValid
    {
        get
        {
            // With AllowOver24Hours and a non-blank value, "48:15" passes and "100:00" fails.
            // Otherwise a blank value counts as valid and hours stop at 23, so "23:59" passes and
            // "24:00" fails. Non-blank minutes must be 00–59 in both cases.
            return AllowOver24Hours && string.IsNullOrWhiteSpace(Value) == false
            ? Regex.IsMatch(Value, @"^([0-9]|([0-9][0-9])):[0-5][0-9]$")
                : string.IsNullOrWhiteSpace(Value) || Regex.IsMatch(Value, @"^([0-9]|(?:[01]?[0-9]|2[0-3])):[0-5][0-9]$");
        }
    }

    private async Task OnValueChanged(object input)
    {
        if (input is null) { return; }

        if (ValueChanged.HasDelegate)
        {
            await ValueChanged.InvokeAsync(input.ToString());
        }
    }

    public string? TextBoxValue
    {
        get => Value;
        set
        {
            Value = value;
            ValueChanged.InvokeAsync(value);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var hasLabel = !string.IsNullOrWhiteSpace(Label);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", hasLabel ? "form-group" : "");
        if (hasLabel)
        {
            builder.OpenElement(2, "label");
            builder.AddContent(3, Label);
            builder.AddContent(4, " ");
            builder.AddContent(5, Value);
            builder.AddContent(6, " ");
            builder.AddContent(7, TextBoxValue);
            builder.CloseElement();
        }

        builder.OpenComponent<TelerikTextBox>(8);
        builder.AddComponentParameter(9, "Placeholder", hasLabel ? Label : "");
        // Waits 1000 ms after typing stops before raising ValueChanged, so the value and the
        // warning update then, not on each keystroke.
        builder.AddComponentParameter(10, "DebounceDelay", 1000);
        builder.AddComponentParameter(11, "Enabled", !Disabled);
        builder.AddComponentParameter(12, "Class", CssClass);
        builder.AddComponentParameter(13, "Value", TextBoxValue);
        builder.AddComponentParameter(14, "ValueChanged",
            EventCallback.Factory.Create<string>(this, (string newValue) => { TextBoxValue = newValue; }));
        builder.AddComponentParameter(15, "ValueExpression", (Expression<Func<string>>)(() => TextBoxValue));
        builder.CloseComponent();

        // Shown under the box while the text fails IsInputValid; the message asks for the
        // [Hours]:[Minutes] form.
        if (!IsInputValid)
        {
            builder.AddMarkupContent(16, "<small class=\"text-danger\">Η ώρα πρέπει να είναι της μορφής [Ώρες]:[Λεπτά]</small>");
        }

        builder.CloseElement();
    }
}
