/*
 * An empty ComponentBase subclass named _Imports in the Components namespace, carrying only using
 * directives and a Layout attribute. It overrides no rendering method, so it outputs nothing of
 * its own.
 */
using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components;
/// <summary>
/// The layout type is written with its full namespace, so it resolves to the OrganogrammaApp.Shared
/// LayoutChooser, the same layout ProkatavolesList uses.
/// </summary>
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class _Imports : ComponentBase
{

}
