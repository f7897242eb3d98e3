/*
 * Base component that turns off re-rendering except during its own StateHasChanged, which allows
 * one render per call; each parameter update calls it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.Blazor.NorlaVex;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared
{
    public abstract class AbstractDetectionStrategyComponent : ComponentBase
    {
        protected override bool ShouldRender()
        {
            return ShouldRenderValue;
        }

        /// <summary>
        /// Starts false, so renders that ComponentBase requests on its own, such as after event
        /// handlers, are skipped.
        /// </summary>
        private bool ShouldRenderValue { get; set; } = false;

        protected virtual void StateHasChanged()
        {
            // ShouldRender returns true only while base.StateHasChanged runs, and the reset after
            // it keeps later renders blocked.
            ShouldRenderValue = true;
            base.StateHasChanged();
            ShouldRenderValue = false;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Lets new parameters render even though other renders are turned off.
            StateHasChanged();
        }
    }
}
