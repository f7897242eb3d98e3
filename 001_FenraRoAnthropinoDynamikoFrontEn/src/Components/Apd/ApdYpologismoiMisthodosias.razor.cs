/*
 * Shows the payroll calculations linked to an APD archive and handles confirming their removal and
 * toggling one per-row setting. A row awaiting confirmation is held as IsDeleteItemId. DeleteOk
 * passes that id to the parent through YpologismoiMisthodosiasDeleted, then clears it.
 * DeleteCancel clears it without telling the parent.
 */
using FenraRo.AnthropinoDynamiko.ApiClients.MisthodosiaApp;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd
{
    [Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
    public partial class ApdYpologismoiMisthodosias
    {
        [Microsoft.AspNetCore.Components.Parameter] public List<ApdArcheioYpologismosMisthodosiasDto> YpologismoiList { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public string DeleteMessage { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public bool IsEditEnabled { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Microsoft.AspNetCore.Components.EventCallback<int> YpologismoiMisthodosiasDeleted { get; set; }
        [Microsoft.AspNetCore.Components.Inject] public ApdArcheiaHttpService ArcheiaApdHttpService { get; set; }

        /// <summary>
        /// Id of the row waiting for delete confirmation; null when no confirmation is pending.
        /// </summary>
        public int? IsDeleteItemId { get; set; }

        /// <summary>
        /// Raises the callback only when an id is pending, but clears the id and requests a
        /// re-render in every case.
        /// </summary>
        private async void DeleteOk()
        {
            if (IsDeleteItemId != null)
            {
                await this.YpologismoiMisthodosiasDeleted.InvokeAsync(IsDeleteItemId.Value);
            }

            IsDeleteItemId = null;
            // The re-render is requested after the awaited callback, so the cleared confirmation
            // state shows once the parent has handled the delete.
            this.StateHasChanged();
        }

        /// <summary>
        /// Sends the whole row model to the service; the toggle's new value is not passed
        /// separately.
        /// </summary>
        private async Task ApenergopoiisiElegxouPosonAsthenionChanged(ApdArcheioYpologismosMisthodosiasDto model, bool value)
        {
            await this.ArcheiaApdHttpService.ApenergopoiisiElegxouPosonAsthenion(model);
        }

        private void DeleteCancel()
        {
            IsDeleteItemId = null;
        }
    }
}
