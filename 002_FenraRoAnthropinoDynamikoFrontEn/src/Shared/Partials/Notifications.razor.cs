/*
 * Shows a bell with an unread count and a dropdown of unread in-app notifications, fed by a
 * SignalR notifications service. On initialization the component connects the hub, subscribes to
 * two service events and asks for the unread list. The service's refresh event then copies the
 * service's UnreadNotifications into this component and re-renders it. Clicking an item or the
 * read-all link sends ids to the service to be marked read. Dispose removes both handlers so the
 * shared service stops calling a discarded component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials;


public class Notifications
    : ComponentBase, IDisposable

{
    [Inject]
    NotificationsSignalrService _notificationsSignalrService { get; set; }

    [Inject]
    private BlazorAppOptions blazorAppOptions { get; set; }

    /// <summary>
    /// Stays null until OnInitializedAsync runs; after that, only OnUnreadNotificationsRefreshed
    /// replaces it, with whatever object the service holds.
    /// </summary>
    public UnreadNotificationsDto UnreadNotifications { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Seeded empty because Blazor can render while InitHubAsync is still being awaited; that
        // render then shows no badge and the no-notifications header instead of skipping the
        // dropdown body.
        UnreadNotifications = new UnreadNotificationsDto
        {
            TotalNotifications = 0,
            Notifications = new List<NotificationInAppDto>()
        };

        await _notificationsSignalrService.InitHubAsync();
        _notificationsSignalrService.NewNotificationAddedReceived += LoadUnreadNotifications;
        _notificationsSignalrService.OnNotificationsRefresh += OnUnreadNotificationsRefreshed;
        // Asks for the initial list once, after subscribing; a new-notification event triggers the
        // same request later.
        LoadUnreadNotifications(null, null);
    }

    private void OnUnreadNotificationsRefreshed()
    {
        UnreadNotifications = _notificationsSignalrService.UnreadNotifications;
        StateHasChanged();
    }

    /// <summary>
    /// Only requests the unread list and assigns nothing; in this component, UnreadNotifications
    /// changes only in OnUnreadNotificationsRefreshed.
    /// </summary>
    private async void LoadUnreadNotifications(object sender, NotificationInAppDto e)
    {
        await _notificationsSignalrService.GetUnreadNotificationsAsync();
    }

    private async Task MarkAsRead(NotificationInAppDto notification)
    {
        await _notificationsSignalrService.MarkNotificationAsRead(new int[] { notification.Id });
    }

    private async Task MarkAllAsRead()
    {
        // Sends the ids of every notification currently listed in one call, so items 4, 9 and 12
        // become the array [4, 9, 12].
        await _notificationsSignalrService.MarkNotificationAsRead(UnreadNotifications?.Notifications?.Select(n => n.Id).ToArray());
    }
        
    public void Dispose()
    {
        _notificationsSignalrService.NewNotificationAddedReceived -= LoadUnreadNotifications;
        _notificationsSignalrService.OnNotificationsRefresh -= OnUnreadNotificationsRefreshed;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // In the Organogramma app nothing is rendered at all, although the hub connection and
        // event subscriptions from OnInitializedAsync still happen.
        if (blazorAppOptions.HrApp == HrApp.Organogramma)
        {
            return;
        }

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "dropdown-consolecheck");

        __builder.OpenElement(2, "button");
        __builder.AddAttribute(3, "class", "btn btn-default");
        __builder.AddAttribute(4, "role", "button");
        __builder.AddMarkupContent(5, "<i class=\"fas fa-bell fa-2x\"></i>");
        // The lifted comparison is false when UnreadNotifications is null, so no badge appears in
        // that case.
        if (UnreadNotifications?.TotalNotifications > 0)
        {
            var total = UnreadNotifications.TotalNotifications;
            __builder.OpenElement(6, "sup");
            __builder.AddAttribute(7, "class", "notifications-count-circle style-danger");
            // Counts above 99 are capped for display: 150 shows as 99+, while 7 shows as 7.
            __builder.AddContent(8, total > 99 ? "99+" : total.ToString());
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n        ");

        __builder.OpenElement(10, "div");
        __builder.AddAttribute(11, "class", "dropdown-menu-custom p-0");
        if (UnreadNotifications != null)
        {
            // The header counts the listed items, while the badge uses TotalNotifications; both
            // come from the same DTO but are separate values.
            var unreadCount = UnreadNotifications.Notifications.Count();

            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "dm-head");
            __builder.OpenElement(14, "span");
            __builder.AddContent(15, unreadCount > 0 ? $"Έχετε {unreadCount} νέες ειδοποιήσεις" : "Δεν έχετε νέες ειδοποιήσεις.");
            __builder.CloseElement();
            if (unreadCount > 0)
            {
                __builder.OpenElement(16, "span");
                __builder.AddAttribute(17, "class", "dm-read-all");
                __builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MarkAllAsRead));
                __builder.AddMarkupContent(19, "\r\n                            Μαρκάρισμα όλων ως διαβασμένα\r\n                        ");
                __builder.CloseElement();
            }
            __builder.CloseElement();

            foreach (var notif in UnreadNotifications.Notifications)
            {
                __builder.OpenElement(20, "a");
                __builder.AddAttribute(21, "class", "dropdown-item alert alert-callout taldevel-row-shadowed " + notif.NotificationType.ToString() + " p-0");
                __builder.AddAttribute(22, "href", notif.EntityUrl);
                // The item keeps its href, so a click both navigates to the entity and marks this
                // one notification read; each iteration captures its own notif.
                __builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MarkAsRead(notif)));

                __builder.OpenComponent<NotificationAction>(24);
                __builder.AddAttribute(25, "Notification", notif);
                __builder.CloseComponent();
                __builder.AddMarkupContent(26, "\r\n                        ");

                __builder.OpenElement(27, "span");
                __builder.AddAttribute(28, "class", "di-content");
                __builder.OpenElement(29, "span");
                __builder.AddContent(30, notif.ContentSortText);
                __builder.CloseElement();
                __builder.AddMarkupContent(31, "\r\n                            ");
                __builder.OpenElement(32, "span");
                __builder.AddAttribute(33, "class", "date");
                __builder.AddMarkupContent(34, "<i class=\"far fa-clock\"></i>\r\n                                ");
                // Formatted with the full date/time pattern of the current culture.
                __builder.AddContent(35, notif.DateCreated.ToString("f"));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.CloseElement();
            }

            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "class", "dm-footer");
            __builder.OpenComponent<NavLink>(38);
            __builder.AddAttribute(39, "href", "/InAppNotificationsList");
            __builder.AddAttribute(40, "ChildContent", (RenderFragment)(linkBuilder =>
            {
                linkBuilder.AddMarkupContent(41, "\r\n                        Δείτε όλες τις ειδοποιήσεις\r\n                        <i class=\"fa fa-chevron-circle-right\"></i>");
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
