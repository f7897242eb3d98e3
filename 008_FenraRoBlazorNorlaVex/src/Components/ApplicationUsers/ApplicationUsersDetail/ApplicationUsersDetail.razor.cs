using FenraRo.Blazor.NorlaVex.Cascades;
using FenraRo.Blazor.NorlaVex.Components.Modals.Common;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Strings;
using FenraRo.Blazor.NorlaVex.ViewModels.ApplicationUsers;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components.ApplicationUsers.ApplicationUsersDetail;
public partial class ApplicationUsersDetail : ComponentBase
{

    /// <summary>
    /// The only member; the detail component uses this service for user operations.
    /// </summary>
    [Inject] private IUsersManagementHttpService UsersManagementHttpService { get; set; } = null!;
}
