using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

/// <summary>
/// The part of the app state that is kept in the browser's storage across reloads.
/// </summary>
public class LocalContext
{
    public int SelectedErgodotisId { get; set; }
    public string ReturnUrl { get; set; }
    public IEnumerable<BreadcrumbItemViewModel> Breadcrumb { get; set; } = new List<BreadcrumbItemViewModel>();
    public bool WindowModalIsActive { get; set; }
}
