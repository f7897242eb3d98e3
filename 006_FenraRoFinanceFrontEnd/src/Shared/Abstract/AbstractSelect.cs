using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Abstract
{
    /// <summary>
    /// Base of the pick lists: loads its Items once (GetDataAsync), then selects the entry that
    /// the bound Id or Perigrafi names (SetValuesAsync) and reports the choice through IdChanged,
    /// PerigrafiChanged and OnItemSelected.
    /// </summary>
    public abstract class AbstractSelect<TItem, TValue, TText> : AbstractDetectionStrategyComponent
    {
        [Parameter] public TValue Id { get; set; }
        [Parameter] public EventCallback<TValue> IdChanged { get; set; }
        [Parameter] public TText Perigrafi { get; set; }
        [Parameter] public EventCallback<TText> PerigrafiChanged { get; set; }
        [Parameter] public EventCallback<TItem> OnItemSelected { get; set; }
        [Parameter] public string Label { get; set; }
        [Parameter] public bool IsDisabled { get; set; }
        [Parameter] public string EmptyOptionText { get; set; } = "";
        /// <summary>
        /// Where the pick list's drop-down opens; the line editors pass it empty (the default place).
        /// </summary>
        [Parameter] public string Position { get; set; }

        public ICollection<TItem> Items { get; set; }
        public TItem Item { get; set; }
        protected bool IsLoading { get; set; } = true;
        protected TelerikAnimationContainer DDAnimationContainer { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await GetDataAsync();
            IsLoading = false;
            await SetValuesAsync();
            StateHasChanged();
        }

        public abstract Task GetDataAsync();

        public abstract Task SetValuesAsync(TItem item = default);

        public virtual void AddNullOption()
        {
        }

        public virtual Task OnValueChangedAsync(TItem item) => SetValuesAsync(item);
    }
}
