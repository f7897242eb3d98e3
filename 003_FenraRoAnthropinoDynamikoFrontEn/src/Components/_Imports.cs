using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components;

/// <summary>
/// Sets LayoutChooser as the default layout for components under this folder.
/// </summary>
[Layout(typeof(LayoutChooser))]
public partial class _Imports
{
    
}
