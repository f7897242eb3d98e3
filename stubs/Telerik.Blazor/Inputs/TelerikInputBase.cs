// Stand-in for Telerik UI for Blazor, written from this project's callers.
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Telerik.Blazor.Components
{
    /// <summary>Value binding shared by the inputs, pickers and drop-downs.</summary>
    public abstract class TelerikInputBase<TValue> : ComponentBase
    {
        [Parameter] public TValue Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
        [Parameter] public EventCallback<object> OnChange { get; set; }
        [Parameter] public EventCallback OnBlur { get; set; }
        [Parameter] public bool Enabled { get; set; } = true;
        [Parameter] public string Class { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public string Placeholder { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> AdditionalAttributes { get; set; }
        [CascadingParameter] protected EditContext EditContext { get; set; }

        protected string Style => Width == null ? null : $"width:{Width}";

        /// <summary>Sets the value, tells the binding and the form, then raises OnChange when asked.</summary>
        protected async Task SetValueAsync(TValue value, bool raiseChange = true)
        {
            Value = value;
            await ValueChanged.InvokeAsync(value);
            if (EditContext != null && ValueExpression != null)
                EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
            if (raiseChange) await OnChange.InvokeAsync(value);
        }

        protected Task RaiseChangeAsync() => OnChange.InvokeAsync(Value);
    }

    internal static class ValueConvert
    {
        /// <summary>Converts a value to T, where T may be nullable, an enum or another number type.</summary>
        public static T To<T>(object value)
        {
            if (value is T t) return t;
            if (value == null || value is string s && s.Length == 0 && typeof(T) != typeof(string)) return default;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum) return (T)Enum.ToObject(type, value is string es ? Enum.Parse(type, es) : value);
            return (T)Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        public static DateTime? ToDate(object value) => value is DateTime d ? d : null;
    }
}
