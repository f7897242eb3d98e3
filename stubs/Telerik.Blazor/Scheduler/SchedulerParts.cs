// Stand-in for Telerik UI for Blazor (scheduler views, resources and events), written from this project's callers.
using System.Collections;
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor
{
    public enum SchedulerView { Day, Week, Month }
}

namespace Telerik.Blazor.Components
{
    public abstract class SchedulerViewBase : ComponentBase
    {
        [CascadingParameter] public TelerikScheduler Scheduler { get; set; }
        internal abstract SchedulerView Kind { get; }
        protected override void OnInitialized() => Scheduler?.Register(this);
    }

    public class SchedulerDayView : SchedulerViewBase
    {
        [Parameter] public DateTime StartTime { get; set; }
        internal override SchedulerView Kind => SchedulerView.Day;
    }

    public class SchedulerWeekView : SchedulerViewBase
    {
        [Parameter] public DateTime StartTime { get; set; }
        internal override SchedulerView Kind => SchedulerView.Week;
    }

    public class SchedulerMonthView : SchedulerViewBase
    {
        internal override SchedulerView Kind => SchedulerView.Month;
    }

    /// <summary>Colours the items whose Field matches a resource's value.</summary>
    public class SchedulerResource : ComponentBase
    {
        [CascadingParameter] public TelerikScheduler Scheduler { get; set; }
        [Parameter] public string Field { get; set; }
        [Parameter] public IEnumerable Data { get; set; }
        /// <summary>
        /// Fixed here, while Telerik's SchedulerResource takes ValueField and ColorField as
        /// parameters that only default to Value and Color.
        /// </summary>
        internal string ValueField { get; } = "Value";
        internal string ColorField { get; } = "Color";
        protected override void OnInitialized() => Scheduler?.Register(this);
    }

    public class SchedulerEditEventArgs
    {
        public object Item { get; set; }
        public bool IsNew { get; set; }
        public bool IsCancelled { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
