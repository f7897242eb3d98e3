/*
 * An empty component class in the app namespace that renders nothing.
 */
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
public class _Imports : ComponentBase
{
}
