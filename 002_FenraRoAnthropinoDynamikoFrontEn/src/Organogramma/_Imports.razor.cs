using System.Security.Claims;
using System.Net.Http.Json;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Auth;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components.Layout;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.CoreApp.DataModel;
using Telerik.Blazor.Components.Buttons;
using Telerik.Blazor.Components.Stepper;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Microsoft.JSInterop;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components.FileSelect;
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.FrontEnd.Pages;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.Pages.OrganogrammaApp;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma
{
    /// <summary>
    /// Applies MainLayout to the pages in this namespace that do not set their own layout.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public class _Imports : ComponentBase
    {

    }
}
