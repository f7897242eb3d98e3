/*
 * Gives the ApplicationUsersDetail component the users-management HTTP service, which the
 * framework injects before the component initializes.
 */
using FenraRo.Blazor.NorlaVex.Services;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components.ApplicationUsers;
public partial class ApplicationUsersDetail : ComponentBase
{

    [Inject] private IUsersManagementHttpService UsersManagementHttpService { get; set; } = null!;
}
