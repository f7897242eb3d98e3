/*
 * Shows the current user's allowed employers in a Telerik combo box and keeps the employer
 * selected in the shared app state in step with that list. On start it fetches the cached employer
 * list, then listens for user changes. Each time a user is set, it narrows the list to that user's
 * allowed ids, settles on a selection and passes it to the SignalR notifications service. Picking
 * another employer stores it the same way and then reloads the whole page. The box is rendered
 * only when the app is not Organogramma.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials
{
    /// <summary>
    /// Must be disposed so that the handler added to the app state's user-change event is removed.
    /// </summary>
    public class ErgodotisSelect : ComponentBase, IDisposable
    {
        [Inject] IAppStateService _appStateSrv { get; set; }
        [Inject] ConfigurationHttpService _configurationHttpService { get; set; }
        [Inject] NotificationsSignalrService _notificationsSignalrService { get; set; }
        [Inject] NavigationManager navManager { get; set; }

        [Inject] ILogger<ErgodotisSelect> logger { get; set; }

        [Inject] BlazorAppOptions blazorAppOptions { get; set; }

        private int SelectedErgodotisId { get; set; }
        private ErgodotisPlainDto SelectedErgodotis { get; set; }
        /// <summary>
        /// Filtered in place by OnUserChanged, so after a user is set it holds only the employers
        /// that user may pick.
        /// </summary>
        public List<ErgodotisPlainDto> ErgodotesPairs { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // In the Organogramma app nothing is rendered, although data loading and user handling
            // still run.
            if (blazorAppOptions.HrApp != HrApp.Organogramma)
            {
                builder.OpenComponent<TelerikComboBox<ErgodotisPlainDto, int>>(0);
                builder.AddAttribute(1, "Class", "w-100 ergodotis-select");
                builder.AddAttribute(2, "Data", ErgodotesPairs);
                builder.AddAttribute(3, "ValueField", "Id");
                builder.AddAttribute(4, "TextField", "Perigrafi");
                // OnChange drives the reload logic, while ValueChanged below keeps
                // SelectedErgodotisId bound to the box.
                builder.AddAttribute(5, "OnChange", EventCallback.Factory.Create<object>(this, OnValueChanged));
                builder.AddAttribute(6, "Placeholder", "Επιλέξτε Εργοδότη...");
                builder.AddAttribute(7, "Filterable", false);
                builder.AddAttribute(8, "ClearButton", false);
                builder.AddAttribute(9, "Value", SelectedErgodotisId);
                builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SelectedErgodotisId = value));
                builder.AddAttribute(11, "ValueExpression", (Expression<Func<int>>)(() => SelectedErgodotisId));
                builder.CloseComponent();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Taken before subscribing to user changes, so a handler never runs against a list
            // that has not been loaded.
            ErgodotesPairs = await _configurationHttpService.GetErgodotesPairsCached();
            // Subscribed only after the list has been fetched, so OnUserChanged always filters a
            // loaded list; a user set before that is taken now.
            _appStateSrv.OnAppUserChange += OnUserChanged;
            if (_appStateSrv.User != null) await OnUserChanged();
        }

        public void Dispose()
        {
            _appStateSrv.OnAppUserChange -= OnUserChanged;
        }

        private async Task OnUserChanged()
        {
            if (_appStateSrv.User != null)
            {
                // Each call filters the list as it now stands, not the list first fetched.
                var allowedErgodotesIds = _appStateSrv.User.AllowedErgodotesIds;

                ErgodotesPairs = ErgodotesPairs.Where(e => allowedErgodotesIds.Contains(e.Id)).ToList();

                // A nonzero id already in app state is kept if it is in the filtered list;
                // otherwise the first allowed employer is chosen, or null when none is allowed.
                if (_appStateSrv?.SelectedErgodotisId != 0)
                {
                    SelectedErgodotis = ErgodotesPairs.FirstOrDefault(e => e.Id == _appStateSrv.SelectedErgodotisId);
                    _appStateSrv.SetSelectedErgodotis(SelectedErgodotis);
                    await _notificationsSignalrService.SetErgodotisId();

                }
                else
                {
                    SelectedErgodotis = ErgodotesPairs.FirstOrDefault();
                    _appStateSrv.SetSelectedErgodotis(SelectedErgodotis);
                    await _notificationsSignalrService.SetErgodotisId();
                }
                // Read back from app state rather than from SelectedErgodotis, so the box shows
                // whatever id the state service ended up storing.
                SelectedErgodotisId = _appStateSrv.SelectedErgodotisId;

                logger.LogDebug("SelectedErgodotis " + JsonConvert.SerializeObject(SelectedErgodotis));
            }

            // Called even when there is no user, so the box re-renders after a sign-out.
            StateHasChanged();
        }

        private async Task OnValueChanged()
        {
            // Zero means nothing is picked, and picking the employer already in app state changes
            // nothing, so neither one triggers a reload.
            if (SelectedErgodotisId != 0 && SelectedErgodotisId != _appStateSrv.SelectedErgodotisId)
            {
                SelectedErgodotis = ErgodotesPairs.FirstOrDefault(e => e.Id == SelectedErgodotisId);
                _appStateSrv.SetSelectedErgodotis(SelectedErgodotis);
                await _notificationsSignalrService.SetErgodotisId();

                var currentUri = navManager.Uri.ToString();
                // A forced load restarts the app at the same address, so everything loads again
                // for the new employer.
                navManager.NavigateTo(currentUri, forceLoad: true);
            }
        }

    }
}
