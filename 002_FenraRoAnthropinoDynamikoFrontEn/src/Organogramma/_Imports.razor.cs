using System.Security.Claims;
using System.Net.Http.Json;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Microsoft.JSInterop;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma
{
    /// <summary>
    /// Applies MainLayout to the pages in this namespace that do not set their own layout.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public partial class _Imports
    {

    }
}
