/*
 * Gives the generic ConfigurationUiViewNumericTextBox component the configuration HTTP service,
 * the time-zone service and the alert service through dependency injection.
 */
using FenraRo.Blazor.NorlaVex.Alerts;
using FenraRo.Blazor.NorlaVex.Cascades;
using FenraRo.Blazor.NorlaVex.Components.Common;
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.Blazor.NorlaVex.Models.Configuration;
using FenraRo.Blazor.NorlaVex.Security;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Strings;
using FenraRo.Blazor.NorlaVex.Validation;
using FenraRo.Blazor.NorlaVex.ViewModels.Configuration;
using FenraRo.Dms.Core.Abstractions.Help;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using static System.Net.WebRequestMethods;

namespace FenraRo.Blazor.NorlaVex.Components.Configuration;
public partial class ConfigurationUiViewNumericTextBox<T>: ComponentBase
{
    /// <summary>
    /// Injected properties are set after construction, so they are still null inside a constructor;
    /// the null! initializer only suppresses the nullable warning.
    /// </summary>
    [Inject] private ConfigurationHttpService ConfigurationHttpService { get; set; } = null!;
    [Inject] private TimeZoneService TimeZoneService { get; set; } = null!;

    [Inject] private AlertService Alert { get; set; } = null!;

}
