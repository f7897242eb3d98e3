using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapliroseis;
/// <summary>
/// The layout comes from LayoutChooser, not a fixed layout type.
/// </summary>
[Layout(typeof(LayoutChooser))]
public partial class AnapliroseisList : ComponentBase
{
}
