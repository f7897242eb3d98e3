/*
 * Code-behind for a Blazor contract list that keeps its data in a shared state service and reloads
 * whenever that service raises its change event. The handler is attached in OnInitialized and
 * detached in Dispose, so a disposed component stops receiving the event.
 */
using System;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis
{
    [Layout(typeof(LayoutChooser))]
    public partial class SymvasiList : IDisposable
    {
        [Parameter]
        public SymvaseisStateService SymvaseisStateService {get; set; }
        [Parameter]
        public string HeaderTitle { get; set; }
        [Parameter]
        public ProypiresiesStateService ProypiresiesStateService { get; set; }
        protected override void OnInitialized()
        {
            SymvaseisStateService.OnSymvaseisChange += OnSymvaseisChanged;
        }

        /// <summary>
        /// Only the first id of the pair is passed to the service.
        /// </summary>
        private void OpenEditModal(Tuple<int, int> Ids)
        {
            SymvaseisStateService.OnEditSymvasiClicked(Ids.Item1);
        }
        private void onEditSymvasiModalClosed()
        {
            // Clearing the edited contract and calling StateHasChanged makes the component
            // re-render without it.
            SymvaseisStateService.EditSymvasi = null;
            StateHasChanged();
        }
        /// <summary>
        /// Awaits the reload first, then clears the edited contract only when the event's flag is
        /// true.
        /// </summary>
        public async void OnSymvaseisChanged(object sender, bool shouldCloseSymvasiModal)
        {
            await SymvaseisStateService.GetSymvaseis();
            if(shouldCloseSymvasiModal)
            {
                onEditSymvasiModalClosed();
            }
        }
        public void Dispose()
        {
            SymvaseisStateService.OnSymvaseisChange -= OnSymvaseisChanged;
        }
    }
}
