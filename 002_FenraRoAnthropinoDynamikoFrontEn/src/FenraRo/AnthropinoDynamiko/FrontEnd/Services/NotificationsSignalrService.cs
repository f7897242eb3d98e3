/*
 * Wraps a SignalR connection to /NotificationsHub for the front end. InitHubAsync builds the
 * connection, registers the server-message handlers, starts it, sends the selected ergodotis id
 * and joins the remembered groups. Messages from the server are logged and raised again as .NET
 * events, and the invoke methods do nothing while the connection is down. _JoinedGroups is the
 * shared state: groups are recorded even while disconnected and are joined again on start, on
 * automatic reconnect and after a manual restart following Closed.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services.Extensions;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.Core.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;
public class NotificationsSignalrService : IAsyncDisposable
{
    protected HubConnection _hubConnection;
    protected BlazorAppOptions _blazorAppOptions;

    protected readonly ILoggerProvider _loggerProvider;


    protected readonly IAppStateService _appStateService;
    protected ILogger _logger;

    public IJSRuntime _jsRuntime;
    /// <summary>
    /// False while no connection has been built yet, because a null connection gives a null state.
    /// </summary>
    public bool IsConnected => _hubConnection?.State == HubConnectionState.Connected;
    /// <summary>
    /// Group names the caller wants to be in. They outlive any single connection, and
    /// JoinGroupAsync keeps them free of duplicates.
    /// </summary>
    private List<string> _JoinedGroups = new List<string>();

    public NotificationsSignalrService(BlazorAppOptions blazorAppOptions,
        ILoggerProvider loggerProvider,
        IAppStateService appStateService,
        IJSRuntime jSRuntime)
    {
        _blazorAppOptions = blazorAppOptions;
        _loggerProvider = loggerProvider;
        _appStateService = appStateService;
        _logger = _loggerProvider.CreateLogger("FenraRo.AnthropinoDynamiko.FrontEnd.Services");
        _jsRuntime = jSRuntime;
    }
    public async Task InitHubAsync()
    {

        // A connection in any state other than Connected, including no connection at all, is
        // replaced by a newly built one.
        if (IsConnected) return;

        Uri _uri = new Uri(_blazorAppOptions.BaseAddressUri, "/NotificationsHub");

        _hubConnection = new HubConnectionBuilder()
            .WithUrl(_uri, options =>
            {
                // good when running server/client debugging seperately...
                options.HttpMessageHandlerFactory = (innerHandler) =>
                {
                    return new IncludeRequestCredentialsMessageHandler { InnerHandler = innerHandler };
                };
            })
            .ConfigureLogging((logging) => 
            { 
                logging.AddProvider(_loggerProvider);
                // Connection logs below Information are dropped before they reach the injected
                // provider.
                logging.SetMinimumLevel(LogLevel.Information);
            })
            .WithAutomaticReconnect()
            .Build();
        Console.WriteLine("NotificationsHub Starting...");

        // Handlers go on before StartAsync, so no server message sent right after connecting can
        // be missed.
        RegisterMethodHandlers();

        try
        {
            await _hubConnection.StartAsync();
            Console.WriteLine("NotificationsHub Started.");

            //only after the hub is initialied set the ergodotisId
            await SetErgodotisId();

            // Joins groups requested through JoinGroupAsync before the connection existed.
            foreach (var groupJoined in _JoinedGroups)
            {
                await _hubConnection.InvokeAsync("JoinGroup", groupJoined);
            }
        }
        catch (Exception _)
        {
            Console.WriteLine("de mporesame na ksekinisoume to _hubConnection.StartAsync");
        }


    }

    /// <summary>
    /// Server method names here must match the names the hub sends. An override must still register
    /// before StartAsync, which InitHubAsync guarantees.
    /// </summary>
    protected virtual void RegisterMethodHandlers()
    {
        _hubConnection.Reconnecting += _OnReconnecting;
        _hubConnection.Reconnected += _OnReconnected;
        _hubConnection.Closed += _OnClosed;

        _hubConnection.On<NotificationInAppDto>("NewNotificationAdded", OnNewNotificationAdded);
        _hubConnection.On<ProcessStateDto>("OrganogrammaSeedState", OnOrganogrammaSeedStateReceived);
        _hubConnection.On<ProcessStateDto>("ErgazomenoiSeedState", OnErgazomenoiSeedStateReceived);
        _hubConnection.On<ProcessStateDto>("OrganogrammaImportDbSeedStateReceived", OnOrganogrammaImportDbSeedStateReceived);

        _hubConnection.On<ApografiProgressDto>("PullOrganogrammaApografisPublicApiProgressed", OnPullOrganogrammaApografisPublicApiProgressedCalled);
        _hubConnection.On<ApografiProgressDto>("PullOrganogrammaApografisExcelProgressed", OnPullOrganogrammaApografisExcelProgressedCalled);

    }

    /// <summary>
    /// Lifecycle handlers are detached before disposal, so a close caused by disposing does not
    /// start the restart loop in _OnClosed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        _hubConnection.Reconnecting -= _OnReconnecting;
        _hubConnection.Reconnected -= _OnReconnected;
        _hubConnection.Closed -= _OnClosed;
        await _hubConnection.DisposeAsync();
    }

    /// <summary>
    /// A null UnreadNotifications makes the lifted comparison false, so this reads false until the
    /// first fetch.
    /// </summary>
    public bool HasUnreadNotifications => UnreadNotifications?.TotalNotifications > 0;
    public UnreadNotificationsDto UnreadNotifications { get; set; } // initially null

    public event EventHandler<NotificationInAppDto> NewNotificationAddedReceived;
    public event Action OnNotificationsRefresh;
    /// <summary>
    /// Each of these calls replaces UnreadNotifications with the counts the hub returns and then
    /// raises OnNotificationsRefresh. When disconnected, they return with neither step done.
    /// </summary>
    public async Task GetUnreadNotificationsAsync()
    {
        if (!IsConnected) return;
        UnreadNotificationsDto _baseResponse = await _hubConnection.InvokeAsync<UnreadNotificationsDto>("GetUnreadNotificationsAsync");
        UnreadNotifications = _baseResponse;
        OnNotificationsRefresh?.Invoke();
    }

    public async Task ClearUnreadNotifications(NotificationInAppDto notificationsClearModel)
    {
        if (!IsConnected) return;
        UnreadNotificationsDto _baseResponse = await _hubConnection.InvokeAsync<UnreadNotificationsDto>("ClearUnreadNotifications", notificationsClearModel);
        UnreadNotifications = _baseResponse;
        OnNotificationsRefresh?.Invoke();
    }

    /// <summary>
    /// With params, MarkNotificationAsRead(3, 7) sends the array [3, 7] to the hub's plural method
    /// MarkNotificationsAsRead.
    /// </summary>
    public async Task MarkNotificationAsRead(params int[] notificationIds)
    {
        if (!IsConnected) return;
        UnreadNotificationsDto _baseResponse = await _hubConnection.InvokeAsync<UnreadNotificationsDto>("MarkNotificationsAsRead", notificationIds);
        UnreadNotifications = _baseResponse;
        OnNotificationsRefresh?.Invoke();
    }

    /// <summary>
    /// Async void because the hub handler is a plain Action. Subscribers hear about the
    /// notification first, then the browser push runs through JS interop, and only then does the
    /// refresh event fire.
    /// </summary>
    private async void OnNewNotificationAdded(NotificationInAppDto notification)
    {
        NewNotificationAddedReceived?.Invoke(this, notification);

        Console.Error.WriteLine("Pre push Notification... " + JsonConvert.SerializeObject(notification));
        await _jsRuntime.InvokeVoidAsync("taldevelBlazor.pushNotification", notification);

        OnNotificationsRefresh?.Invoke();
    }

    /// <summary>
    /// Only starts the pull on the server; progress arrives later through the
    /// PullOrganogrammaApografis...Progressed handlers.
    /// </summary>
    public async Task StartPullOrganogrammaApografisPublicApiAsync(CreateOrgApografisPublicApiRequestDto item)
    {
        if (!IsConnected) return;
        await _hubConnection.InvokeAsync("StartPullOrganogrammaApografisPublicApi", item);
    }

    public async Task StartPullOrganogrammaApografisExcelAsync(CreateOrgApografisExcelRequestDto item)
    {
        if (!IsConnected) return;
        await _hubConnection.InvokeAsync("StartPullOrganogrammaApografisExcel", item);
    }





    public event EventHandler<ApografiProgressDto> OnPullOrganogrammaApografisPublicApiProgressed;

    public void OnPullOrganogrammaApografisPublicApiProgressedCalled(ApografiProgressDto apografiProgressDto)
    {
        // The @ in the template asks structured loggers to destructure the DTO instead of calling
        // ToString on it.
        _logger.LogInformation("PullOrganogrammaApografisPublicApiProgressedCalled {@apografiProgressDto}", apografiProgressDto);
        OnPullOrganogrammaApografisPublicApiProgressed?.Invoke(this, apografiProgressDto);
    }



    public event EventHandler<ApografiProgressDto> OnPullOrganogrammaApografisExcelProgressed;

    public void OnPullOrganogrammaApografisExcelProgressedCalled(ApografiProgressDto apografiProgressDto)
    {
        _logger.LogInformation("PullOrganogrammaApografisExcelProgressedCalled {@apografiProgressDto}", apografiProgressDto);
        OnPullOrganogrammaApografisExcelProgressed?.Invoke(this, apografiProgressDto);
    }

    public event EventHandler<ProcessStateDto> OnOrganogrammaSeedProgressReceived;

    public void OnOrganogrammaSeedStateReceived(ProcessStateDto processState)
    {
        _logger.LogInformation("OrganogrammaSeedState {@processState}", processState);
        OnOrganogrammaSeedProgressReceived?.Invoke(this, processState);
    }

    public event EventHandler<ProcessStateDto> OnErgazomenoiSeedProgressReceived;

    public void OnErgazomenoiSeedStateReceived(ProcessStateDto processState)
    {

        _logger.LogInformation("ErgazomenosSeedState {@processState}", processState);
        OnErgazomenoiSeedProgressReceived?.Invoke(this, processState);
    }

    public event EventHandler<ProcessStateDto> OnOrganogrammaImportDbSeedProgressReceived;

    public void OnOrganogrammaImportDbSeedStateReceived(ProcessStateDto processState)
    {


        _logger.LogInformation("OrganogrammaSeedState {@processState}", processState);
        OnOrganogrammaImportDbSeedProgressReceived?.Invoke(this, processState);
    }



    /// <summary>
    /// The group is recorded before the connection check. For example, JoinGroupAsync("x") while
    /// disconnected stores x, and the next InitHubAsync or reconnect joins it. A repeated name
    /// returns at once without calling the hub again.
    /// </summary>
    public async Task JoinGroupAsync(string group)
    {
        if (_JoinedGroups.Contains(group))
        {
            return;
        }
        _JoinedGroups.Add(group);

        if (!IsConnected)
        {
            Console.WriteLine($"JoinGroup {group} failed. App not connected to hub.");
            return; 
        }
        await _hubConnection.InvokeAsync("JoinGroup", group);
        Console.WriteLine($"JoinGroup {group}");
    }

    public async Task LeaveGroupAsync(string group)
    {
        // Removal happens even while disconnected, so the group is not joined again later,
        // although the server is not told.
        _JoinedGroups.Remove(group);

        if (!IsConnected)
        {
            Console.WriteLine($"LeaveGroup {group} failed. App not connected to hub.");
            return;
        }

        await _hubConnection.InvokeAsync("LeaveGroup", group);
    }

    /// <summary>
    /// Sends the currently selected ergodotis id. Before the connection has started it sends
    /// nothing: InitHubAsync sends it once connected, and it is re-sent on every reconnect.
    /// </summary>
    public async Task SetErgodotisId()
    {
        if (!IsConnected) return;
        // The selection is read on every call, so a reconnect sends the current value and not the
        // one from the first start.
        int _ergodotisId = _appStateService.SelectedErgodotisId;
        await _hubConnection.InvokeAsync("SetErgodotisId", _ergodotisId);

    }
    #region SignalR
    /// <summary>
    /// Runs once the connection is closed for good, for example after automatic reconnect gives up.
    /// Restart is retried until it succeeds. ObjectDisposedException ends the loop because the
    /// connection has been disposed.
    /// </summary>
    private async Task _OnClosed(Exception err)
    {
        Console.WriteLine("Hub Connection Closed. " + err.GetAllMessages());
        while (true)
        {
            // Next(0, 5) gives 0 to 4, so each wait is 0, 1000, 2000, 3000 or 4000 ms.
            await Task.Delay(new Random().Next(0, 5) * 1000);
            try
            {
                await _hubConnection.StartAsync();
                break;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Hub restart failed. " + ex.GetAllMessages());
            }
        }
        // After a manual restart, the Reconnected event does not fire, so groups and the ergodotis
        // id are replayed here.
        await _OnReconnected(_hubConnection.ConnectionId);
    }

    /// <summary>
    /// Server-side group membership belongs to a connection id, and a reconnect brings a new id, so
    /// the ergodotis id is sent again and every remembered group is joined again.
    /// </summary>
    private async Task _OnReconnected(string arg)
    {
        Console.WriteLine("Hub Reconnected. " + arg + " Re-Join Groups : " + System.Text.Json.JsonSerializer.Serialize(_JoinedGroups));
        await SetErgodotisId();

        foreach (var group in _JoinedGroups)
        {
            await _hubConnection.InvokeAsync("JoinGroup", group);
        }
    }

    /// <summary>
    /// Only logs the loss; the automatic reconnect policy does the actual retrying.
    /// </summary>
    private Task _OnReconnecting(Exception err)
    {
        Console.WriteLine("Hub Connection Lost. " + err.GetAllMessages());
        return Task.CompletedTask;
    }
    #endregion
}
