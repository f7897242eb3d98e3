// Stand-in for Telerik UI for Blazor, written from this project's callers.
namespace Telerik.Blazor.Components
{
    public class TelerikDateTimePicker<TValue> : TelerikDatePicker<TValue> { protected override string Kind => "datetime-local"; }
    public class TelerikTimePicker<TValue> : TelerikDatePicker<TValue> { protected override string Kind => "time"; }
    public class TelerikDateInput<TValue> : TelerikDatePicker<TValue> { }
}
