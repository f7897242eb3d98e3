/*
 * Renders only on explicit StateHasChanged calls: ShouldRender reads a flag that is true just
 * while the base call runs, so automatic re-renders after events are skipped and parameter sets
 * still render.
 */
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Abstract
{
    public abstract class AbstractDetectionStrategyComponent : ComponentBase
    {
        private bool ShouldRenderValue { get; set; }

        protected override bool ShouldRender() => ShouldRenderValue;

        protected virtual void StateHasChanged()
        {
            ShouldRenderValue = true; base.StateHasChanged(); ShouldRenderValue = false;
        }
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            this.StateHasChanged();
        }
    }
}
