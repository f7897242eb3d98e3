/*
 * Renders a Telerik calendar and reports each picked date to the parent through
 * OnDiastimaVmChanged. It keeps the month in view in Imerominia, which starts at the current local
 * time. When MaxAllowedDateForAitisiAdeias has a value, the calendar also gets the kiosk CSS
 * classes and an upper date bound. Otherwise it renders a plain calendar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;

[Layout(typeof(LayoutChooser))]
public class CalendarDiastimatos : ComponentBase
{
    [Parameter]
    public DateTime? MaxAllowedDateForAitisiAdeias { get; set; }
    [Parameter]
    public EventCallback<DateTime> OnDiastimaVmChanged { get; set; }

    public DateTime Imerominia { get; set; } = DateTime.Now;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (MaxAllowedDateForAitisiAdeias.HasValue)
        {
            // This branch uses sequence numbers 0–5 and the other uses 6–9, so Blazor's diff
            // treats the two layouts as different frames when the max date appears or goes away.
            builder.OpenComponent<TelerikCalendar>(0);
            builder.AddAttribute(1, "Class", "w-100 kiosk-adeia");
            builder.AddAttribute(2, "Max", MaxAllowedDateForAitisiAdeias.Value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, async (DateTime newValue) => await OnDiastimaVmChanged.InvokeAsync(newValue)));
            builder.AddAttribute(4, "Date", Imerominia);
            // Writing the navigated date back matters because Date is set from Imerominia on every
            // render. Without this, a re-render would jump back to the old month.
            builder.AddAttribute(5, "DateChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { Imerominia = value; }));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<TelerikCalendar>(6);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, async (DateTime newValue) => await OnDiastimaVmChanged.InvokeAsync(newValue)));
        builder.AddAttribute(8, "Date", Imerominia);
        builder.AddAttribute(9, "DateChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { Imerominia = value; }));
        builder.CloseComponent();
    }
}
