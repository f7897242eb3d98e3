/*
 * Lifecycle hooks for a leave-request component. When parameters are set, a new request gets a
 * default employee, either from the navigation parameters or the signed-in admin or leave manager.
 * After rendering, pending unread notifications about this request are cleared; they are addressed
 * to the user, or to the leave office unit for office staff. A helper loads the documents attached
 * to the request for its employee.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using FenraRo.Core;
using FenraRo.Dms.Core;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    public partial class AitisiAdeias : ComponentBase, IDisposable
    {
        protected override async Task OnParametersSetAsync()
        {
            if (Model != null
                && Model.KatastasiAitisis == KatastasiAitisis.Ektelesmeni)
                return;

            // A saved request keeps its own employee too; the defaults below are for a new one.
            if (Model?.Id > 0)
                return;

            // An employee id from navigation parameters takes precedence. Only without one does an
            // admin or leave manager get their own employee preselected; other users get no
            // default. A null Model still reaches this point, because a null Id makes the `> 0`
            // test false.
            if (AitisiAdeiasNavigationParams?.ErgazomenosId != null)
            {
                await OnErgazomenosSelectedChanged(AitisiAdeiasNavigationParams.ErgazomenosId);
            }
            else if (_appStateSrv.User.IsAdminOrYpeythynosAdeion())
            {
                await OnErgazomenosSelectedChanged(_appStateSrv.User.ErgazomenosId);
            }
        }

        /// <summary>
        /// Runs after every render, not only the first, whenever the service reports unread
        /// notifications. EntityId is null if no Model is set.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_notificationsService?.HasUnreadNotifications ?? false)
            {
                var notification = new NotificationInAppDto()
                {
                    IsRead = false,
                    RecipientType = NotificationRecipientType.User,
                    RecipientId = _appStateSrv.User.ErgazomenosId.ToString(),
                    EntityId = Model?.Id.ToString(),
                    EntityType = $"AitisiAdeias"
                };

                if (_appStateSrv.User.AdeiesRole == AdeiesRole.YpallilosYpeythynosAdeion)
                {
                    // Office staff receive notifications as the configured leave office unit. If
                    // that option is null, RecipientId becomes null.
                    notification.RecipientType = NotificationRecipientType.Monada;
                    notification.RecipientId = _appStateSrv.ProsopikoFrontEndOptions.MonadaIdGrafeiouAdeion?.ToString();
                }

                await _notificationsService.ClearUnreadNotifications(notification);
            }
        }

        private async Task SetEggrafaAitisisErgazomenou()
        {
            // Needs a non-null Model. Documents are matched by employee and by a domain tag built
            // from the request id, e.g. request 42 gives "Adeia-42". At most 1000 are fetched.
            var subsetResponse = await _ergazomenosEggrafaHttpService.GetEggrafaErgazomenouSubset(new SubsetRequest()
            {
                StartIndex = 0,
                Length = 1000,
                Sorts = new List<PropertySort>()
                    {
                        new PropertySort("Id", true)
                    },
                Filters = new List<PropertyFilter>()
                    {
                        new PropertyFilter("ErgazomenosId", Model.ErgazomenosId.ToString()),
                        new PropertyFilter("DmsDomainType", $"Adeia-{Model.Id}")
                    }
            });

            // A null response or null data leaves an empty list rather than null. StateHasChanged
            // re-renders because the list is assigned after an await.
            EggrafaAdeias = subsetResponse?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>();
            StateHasChanged();
        }
    }
}
