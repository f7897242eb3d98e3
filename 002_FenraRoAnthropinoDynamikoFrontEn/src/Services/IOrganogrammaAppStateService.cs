using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

/// <summary>
/// The app state with the org chart's user profile and the page breadcrumb.
/// </summary>
public interface IOrganogrammaAppStateService : IAppStateService
{
    IEnumerable<BreadcrumbItemViewModel> Breadcrumb { get; }
    UIOrganogrammaUserProfileInfoDto UserProfile { get; set; }
    void SetBreadcrumb(params BreadcrumbItemViewModel[] breadcrumb);
}
