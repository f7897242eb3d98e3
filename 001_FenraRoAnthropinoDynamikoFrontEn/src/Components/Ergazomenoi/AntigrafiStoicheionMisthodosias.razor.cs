/*
 * Empty Blazor component whose only declared behaviour is the layout type wrapping it.
 */
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public class AntigrafiStoicheionMisthodosias : ComponentBase
{
}
