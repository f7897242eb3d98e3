using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;

/// <summary>
/// Has no markup or logic of its own, so the page renders only what LayoutChooser supplies around
/// an empty body.
/// </summary>
[Layout(typeof(LayoutChooser))]
public partial class DataChecksProsopikou : ComponentBase
{
}
