/*
 * Event handlers for the AitisiAdeias component. The value-change and button handlers each await
 * another method of the component and pass their argument through unchanged. Each OnShow handler
 * sets one string-keyed flag in the shared Dialogs collection to true.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    [Authorize]
    public partial class AitisiAdeias : ComponentBase, IDisposable
    {
        /// <summary>
        /// This handler and the one below both call OnErgazomenosSelectedChanged, so either
        /// employee picker triggers the same handling, including when the id is null.
        /// </summary>
        private async Task OnErgazomenosValueChanged(int? id)
        {
            await OnErgazomenosSelectedChanged(id);
        }

        private async Task OnErgazomenosYpovolisValueChanged(int? id)
        {
            await OnErgazomenosSelectedChanged(id);
        }

        /// <summary>
        /// The whole list of periods is handed on, not just the entry that changed.
        /// </summary>
        private async Task OnDiastimaChanged(List<AitisiAdeiasDiastimaDto> allDiastimata)
        {
            await _OnDiastimaChanged(allDiastimata);
        }

        private async Task OnEktelesiEnergeiasButtonClicked()
        {
            // This button always runs the Eisagwgi action.
            await _OnEktelesiEnergeiasClicked(AitisiAdeiasActions.Eisagwgi);
        }

        private async Task OnSaveButtonClicked()
        {
            await OnSaveClicked();
        }

        private async Task OnDeleteClicked()
        {
            await OnDeleteButtonClicked();
        }

        private void OnShowEkdosiApofasis()
        {
            // These handlers only set their flag to true; none of them sets it back to false.
            Dialogs["IsEkdosiApofasisDialogOpen"] = true;
        }

        private void OnShowYpovoli()
        {
            Dialogs["IsYpovoliDialogOpen"] = true;
        }

        private void OnShowAkirosi()
        {
            Dialogs["IsAkirosiDialogOpen"] = true;
        }

        private void OnShowOlikiAnaklisi()
        {
            Dialogs["IsOlikiAnaklisiDialogOpen"] = true;
        }

        private void OnShowAnairesiAkirosis()
        {
            Dialogs["IsAnairesiAkirosisDialogOpen"] = true;
        }

        private void OnShowAporripsi()
        {
            Dialogs["IsAporripsiDialogOpen"] = true;
        }

        /// <summary>
        /// Opens the approval dialog, keyed "IsEgkrisiDialogOpen"; OnShowEkdosiApofasis opens the
        /// decision dialog instead.
        /// </summary>
        private void OnShowEgkrisi()
        {
            Dialogs["IsEgkrisiDialogOpen"] = true;
        }
    }
}
