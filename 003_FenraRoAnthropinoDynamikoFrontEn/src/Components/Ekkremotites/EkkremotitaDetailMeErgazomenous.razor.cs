/*
 * Loads the detail of one pending item together with its employee snapshots, lets the user pick
 * among those employees, and runs the chosen action on the picked ones. OnInitializedAsync fetches
 * Model through the injected HTTP service and copies its rows into the displayed collection and
 * the selection, so every row starts selected. HandleEnergeiaClick builds a request from the
 * loaded Model and the selected employee ids. It then calls one of two service methods, chosen by
 * the action's response type name. When a finalizing action returns Ok, it marks the item
 * finalized and raises OnEkkremotitaFinalized for the parent.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Models.Common;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ekkremotites
{
    [Layout(typeof(LayoutChooser))]
    public partial class EkkremotitaDetailMeErgazomenous
    {
        #region Parameters
        /// <summary>
        /// Read only in OnInitializedAsync, to build the first detail request.
        /// </summary>
        [Parameter]
        public EkkremotitaListDto EkkremotitaToView { get; set; }

        [Parameter]
        public EnergeiaEkkremotitas EnergeiaEkkremotitas { get; set; }

        [Parameter]
        public EventCallback OnEkkremotitaFinalized { get; set; }

        [Parameter]
        public RenderFragment ErgazomenoiColumnsFragment { get; set; }
        #endregion

        #region Injected Services
        [Inject]
        EkkremotitaHttpService _ekkremotitaHttpService { get; set; }
        #endregion

        #region Properties
        public EkkremotitaDetailDto<ErgazomenosSnapshotDto> Model { get; set; }

        public bool IsLoading { get; set; }
        public bool IsEnergeiaExecuting { get; set; }
        /// <summary>
        /// The null-conditional chain makes this false until Model and its domain type are loaded.
        /// </summary>
        public bool AforaMisthodosia => Model?.EkkremotitaDomainType?.HrApp == HrApp.Misthodosia;

        public EkkremotitaActionResponse EnergeiaResponse { get; set; }
        public bool IsEkkremotitaFinalized { get; set; }

        public ObservableCollection<ErgazomenosSnapshotDto> PeriexomenaEkkremotitas { get; set; } = new ObservableCollection<ErgazomenosSnapshotDto>();
        /// <summary>
        /// Empty until loading ends; then it holds every loaded row, so all employees start
        /// selected.
        /// </summary>
        public IEnumerable<ErgazomenosSnapshotDto> SelectedPeriexomena { get; set; } = new List<ErgazomenosSnapshotDto>();

        /// <summary>
        /// Stays null until an action returns a response that carries a per-employee list.
        /// </summary>
        public ObservableCollection<ErgazomenosEkkremotitaActionResponse> ErgazomenoiResponses { get; set; }
        #endregion

        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;
            var request = new EkkremotitaActionRequest
            {
                Ekkremotita = EkkremotitaToView.EkkremotitaDomainType,
                EnergeiaEkkremotitas = EnergeiaEkkremotitas,
                ImerominiaEkkremotitas = EkkremotitaToView.ImerominiaEkkremotitas
            };

            Model = await _ekkremotitaHttpService.GetDetailMeErgazomenous(request);

            // If Model or its rows are null, both collections keep their empty defaults.
            if (Model?.Periexomena != null)
            {
                PeriexomenaEkkremotitas = new ObservableCollection<ErgazomenosSnapshotDto>(Model.Periexomena);
                // A separate list, so changing the selection leaves the displayed collection
                // unchanged.
                SelectedPeriexomena = new List<ErgazomenosSnapshotDto>(Model.Periexomena);

            }

            IsLoading = false;

        }

        async void HandleEnergeiaClick()
        {
            // Built from Model rather than EkkremotitaToView, so this handler needs loading to
            // have finished.
            var request = new EkkremotitaActionRequest
            {
                Ekkremotita = Model.EkkremotitaDomainType,
                EnergeiaEkkremotitas = EnergeiaEkkremotitas,
                ImerominiaEkkremotitas = Model.ImerominiaEkkremotitas
            };

            // If SelectedPeriexomena is null, the request carries a null id list instead of an
            // empty one.
            request.SelectedPeriexomenaIds = SelectedPeriexomena?.Select<ErgazomenosSnapshotDto, int>(p => p.ErgazomenosId).ToList();

            IsEnergeiaExecuting = true;
            await ExecuteBasedOnEnergeiaResponseType(request);
            IsEnergeiaExecuting = false;

            // The parent is notified only when both hold, for example a finalizing action whose
            // status is Ok.
            if (EnergeiaEkkremotitas.IsFinalizingAction && EnergeiaResponse.Status == MethodStatusCode.Ok)
            {
                IsEkkremotitaFinalized = true;
                await OnEkkremotitaFinalized.InvokeAsync();
            }

            // Re-renders so the flags and responses set after the awaits show on screen.
            StateHasChanged();

        }

        async Task ExecuteBasedOnEnergeiaResponseType(EkkremotitaActionRequest request)
        {
            // ResponseType is compared with type names via nameof, so the string
            // "EkkremotitaActionResponse" selects the plain call, and any other value throws
            // NotImplementedException.
            switch (request.EnergeiaEkkremotitas.ResponseType)
            {
                case nameof(EkkremotitaActionResponse):
                    EnergeiaResponse = await _ekkremotitaHttpService.EktelesiEkkremotitas(request);
                    break;
                case nameof(EkkremotitaActionResponseMeErgazomenous):
                    EnergeiaResponse = await _ekkremotitaHttpService.EktelesiEkkremotitasMeErgazomenousResponse(request);
                    break;
                default:
                    throw new NotImplementedException();
            }

            // ErgazomenoiResponses changes only when the response is the employee-bearing type
            // with a non-null list; otherwise it keeps its earlier value.
            if (EnergeiaResponse is EkkremotitaActionResponseMeErgazomenous ekkremotitaActionResponseMeErgazomenous && ekkremotitaActionResponseMeErgazomenous?.Ergazomenoi != null)
            {
                ErgazomenoiResponses = new ObservableCollection<ErgazomenosEkkremotitaActionResponse>(ekkremotitaActionResponseMeErgazomenous.Ergazomenoi);
            }
        }
    }
}
