/*
 * Handles a form for an employee request: at initialization it writes the ErgazomenosId parameter
 * into the bound request model. On click it either passes that model up through OnRequestChanged
 * when IsInMazikiEnergeia is true, or otherwise invokes OnCanceledClicked with no data.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Layout(typeof(LayoutChooser))]
    public partial class EpanenarksiSimvasis
    {
        /// <summary>
        /// Defaults to a new instance, so Model is null only if a parent binds null explicitly.
        /// </summary>
        [Parameter]
        public EpanenarksiErgazomenouRequestDto Model { get; set; } = new EpanenarksiErgazomenouRequestDto();
        [Parameter]
        public int ErgazomenosId { get; set; }
        [Parameter]
        public EventCallback OnCanceledClicked { get; set; }
        [Parameter]
        public bool IsInMazikiEnergeia { get; set; }
        [Parameter]
        public bool ShowReturnButton { get; set; }
        [Parameter]
        public EventCallback<EpanenarksiErgazomenouRequestDto> OnRequestChanged { get; set; }
        [Inject]
        public MazikesEnergiesHttpService? MazikesEnergiesHttpService { get; set; }
        [Inject]
        public BlazorAppOptions? BlazorAppOptions { get; set; }

        protected override void OnInitialized()
        {
            // If a parent passes null, the id copy is skipped.
            if (Model != null)
            {
                // OnInitialized runs once per instance, so a later ErgazomenosId value is not
                // copied here.
                Model.ErgazomenosId = ErgazomenosId;
            }

            base.OnInitialized();
        }

        private async Task OnMazikiEnergeiaEpanenarksiClicked()
        {
            if (IsInMazikiEnergeia)
            {
                // The parent receives the same Model instance, carrying the id set at
                // initialization.
                await OnRequestChanged.InvokeAsync(Model);
            }
            else
            {
                await OnCanceledClicked.InvokeAsync();
            }
        }
    }
}
