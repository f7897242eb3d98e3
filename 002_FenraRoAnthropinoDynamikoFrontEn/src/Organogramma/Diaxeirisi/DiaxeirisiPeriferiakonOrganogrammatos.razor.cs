/*
 * Code-behind for a page that only users in the Diacheiristis role may open, rendered inside
 * MainLayout, with the injected app options as its single member.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi;

[Authorize(Roles = "Diacheiristis")]
[Layout(typeof(MainLayout))]
public partial class DiaxeirisiPeriferiakonOrganogrammatos : ComponentBase
{
    [Inject]
    private BlazorAppOptions _blazorAppOptions { get; set; } = default!;
}
