/*
 * Fetches the application roles and then every application user from the users-management HTTP
 * service once, when the component initializes, and keeps both lists in fields for rendering. The
 * page-size fields hold the paging options for the list.
 */
using FenraRo.Blazor.NorlaVex.Alerts;
using FenraRo.Blazor.NorlaVex.Components.Modals.Common;
using FenraRo.Blazor.NorlaVex.Models.ApplicationUsers;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Strings;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components.ApplicationUsers.ApplicationUsersList;
public partial class ApplicationUsersList : ComponentBase
{
    [Inject] private IUsersManagementHttpService UsersManagementHttpService { get; set; } = null!;

    [Inject] private AlertService Alert { get; set; } = null!;

    /// <summary>
    /// Starts as an empty list, so anything rendered before the request finishes sees no rows
    /// rather than null.
    /// </summary>
    private List<CustomUserListItem> customUserListItems = new();
    /// <summary>
    /// Stays null until the roles request has completed.
    /// </summary>
    private List<CustomApplicationRoleResult>? roles;

    public int pageSizeDefault = 10;
    public int pageSize { get; set; } = 10;
    public int[] pageSizes { get; set; } = new[] { 5, 10, 25, 50, 100 };

    protected override async Task OnInitializedAsync()
    {
        await LoadData();
    }

    private async Task LoadData()
    {
        // Roles are fetched first and users second, one request after the other rather than both
        // at once.
        roles = await UsersManagementHttpService.GetApplicationRolesAsync();
        customUserListItems = await UsersManagementHttpService.GetAllApplicationUsersAsync();
    }
}
