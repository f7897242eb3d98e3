/*
 * Fetches hosting and system details once from ConfigurationHttpService during initialization and
 * renders them as a card of label and value rows. After the fetch, any missing sub-objects are
 * replaced with empty ones, and blank text values are replaced with "-" by _modifyString. The
 * installed runtimes are joined into a single string. While the request is pending, or when no
 * data came back, an EgLoader is shown in place of the rows. A null response leads to an error
 * toast. _addInfoRow wraps each row in its own render region, so all rows can reuse the same inner
 * sequence numbers.
 */
using FenraRo.Blazor.NorlaVex.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Shows <see cref="Core.Models.SystemInfo"/>
/// </summary>
public class SystemInfo : ComponentBase
{
    /// <summary>
    /// Service for controlling system configuration
    /// </summary>
    [Inject] public ConfigurationHttpService ConfigurationHttpSrv { get; set; }

    /// <summary>
    /// Service for showing toasts
    /// </summary>
    [Inject] public IToaster Toaster { get; set; }

    /// <summary>
    /// Header's class for code
    /// </summary>
    [Parameter] public string CardHeaderClass { get; set; }

    /// <summary>
    /// This class list is used only when CardHeaderClass is null. An empty CardHeaderClass is used
    /// as it is, which gives a header class of just "card-header ".
    /// </summary>
    public string defaultCardHeaderClass = "text-white bg-primary d-flex flex-wrap align-items-center py-1";

    /// <summary>
    /// Stays null until the fetch succeeds. Both the loader and the rows check it before the card
    /// body reads it.
    /// </summary>
    private Core.Models.TaldevelHostingInfo TaldevelAppInfo { get; set; }
    private bool IsLoading { get; set; } = false;
    /// <summary>
    /// Stays empty when the response has no runtime list, and then the "Installed Runtimes" row
    /// shows no value.
    /// </summary>
    private string DotNetRuntimesInfoStr { get; set; } = string.Empty;

    /// <summary>
    /// Initialization
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Requests a render before the await, so the loader appears while the HTTP call is still
        // pending.
        IsLoading = true;
        StateHasChanged();

        // A null result skips all of the normalization below and leads to the toast branch.
        TaldevelAppInfo = await ConfigurationHttpSrv.GetSystemInfo();
        if (TaldevelAppInfo != null)
        {
            // The ??= assignments make sure all four sub-objects exist, so the property reads
            // below and in BuildRenderTree do not dereference null.
            TaldevelAppInfo.TaldevelSystemInfo ??= new Core.Models.TaldevelSystemInfoDto();
            TaldevelAppInfo.ApplicationEnvironment ??= new Core.Models.ApplicationEnvironmentDto();
            TaldevelAppInfo.HostingEnvironment ??= new Core.Models.HostingEnvironmentDto();
            TaldevelAppInfo.AppDatabaseInfo ??= new Core.Models.AppDatabaseInfoDto();

            //ApplicationEnvironmentDto
            TaldevelAppInfo.ApplicationEnvironment.RuntimeFramework = _modifyString(TaldevelAppInfo.ApplicationEnvironment.RuntimeFramework);

            //HostingEnvironmentDto
            TaldevelAppInfo.HostingEnvironment.EnvironmentName = _modifyString(TaldevelAppInfo.HostingEnvironment.EnvironmentName);

            //TaldevelSystemInfoDto
            if (TaldevelAppInfo.TaldevelSystemInfo.SystemInfoProperties.Any())
            {
                // Copies the values stored under the keys "OSArchitecture" and "ProcessorCount"
                // into their own properties. These values then pass through _modifyString a few
                // lines below.
                TaldevelAppInfo.TaldevelSystemInfo.OSArchitecture = TaldevelAppInfo.TaldevelSystemInfo.SystemInfoProperties.FirstOrDefault(x => x.Key == "OSArchitecture").Value;
                TaldevelAppInfo.TaldevelSystemInfo.ProcessorCount = TaldevelAppInfo.TaldevelSystemInfo.SystemInfoProperties.FirstOrDefault(x => x.Key == "ProcessorCount").Value;
            }
            TaldevelAppInfo.TaldevelSystemInfo.ClientId = TaldevelAppInfo.TaldevelSystemInfo.ClientId;
            TaldevelAppInfo.TaldevelSystemInfo.MacineName = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.MacineName);
            // OSPlatform is converted with ToString before it is normalized. DatabaseEngine is
            // handled the same way further down.
            TaldevelAppInfo.TaldevelSystemInfo.OSPlatformDescription = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.OSPlatform.ToString());
            TaldevelAppInfo.TaldevelSystemInfo.OSPlatformDescription = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.OSPlatformDescription);
            TaldevelAppInfo.TaldevelSystemInfo.OSVersion = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.OSVersion);
            TaldevelAppInfo.TaldevelSystemInfo.OSArchitecture = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.OSArchitecture);
            TaldevelAppInfo.TaldevelSystemInfo.ProcessorCount = _modifyString(TaldevelAppInfo.TaldevelSystemInfo.ProcessorCount);

            if (TaldevelAppInfo.TaldevelSystemInfo.DotNetRuntimeInfo != null)
            {
                // Example: runtimes ("Microsoft.NETCore.App", "8.0.1") and
                // ("Microsoft.AspNetCore.App", "8.0.1") give "Microsoft.NETCore.App [8.0.1],
                // Microsoft.AspNetCore.App [8.0.1]". An empty list gives "".
                DotNetRuntimesInfoStr = string.Join(", ", TaldevelAppInfo.TaldevelSystemInfo.DotNetRuntimeInfo.Select(x => x.Name + " [" + x.Version + "]"));
            }

            //AppDatabaseInfoDto
            TaldevelAppInfo.AppDatabaseInfo.ServerName = _modifyString(TaldevelAppInfo.AppDatabaseInfo.ServerName);
            TaldevelAppInfo.AppDatabaseInfo.DatabaseName = _modifyString(TaldevelAppInfo.AppDatabaseInfo.DatabaseName);
            TaldevelAppInfo.AppDatabaseInfo.DatabaseEngineDescription = _modifyString(TaldevelAppInfo.AppDatabaseInfo.DatabaseEngine.ToString());
            TaldevelAppInfo.AppDatabaseInfo.DatabaseEngineDescription = _modifyString(TaldevelAppInfo.AppDatabaseInfo.DatabaseEngineDescription);
        }
        else
        {
            // TaldevelAppInfo stays null here, so the loader keeps showing after the toast and no
            // rows are rendered.
            Toaster.Error("Δε μπορέσαμε να ανακτήσουμε τις πληροφορίες συστήματος.");
        }

        // Clearing the flag and re-rendering swaps the loader for the rows when data is present.
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Renders the card with the system information
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header " + (CardHeaderClass ?? defaultCardHeaderClass));
        builder.AddMarkupContent(4, "<h4 class=\"card-title\"><i class=\"fas fa-ellipsis-v fa-fw\"></i> ΠΛΗΡΟΦΟΡΙΕΣ ΣΥΣΤΗΜΑΤΟΣ</h4>");
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card-body");

        builder.OpenComponent<EgLoader>(7);
        // The loader is shown when the data is null as well as while loading, so it stays visible
        // after a failed fetch.
        builder.AddComponentParameter(8, "IsLoading", TaldevelAppInfo == null || IsLoading);
        builder.AddComponentParameter(9, "LoadingMessage", "Αναμονή για λήψη πληροφοριών συστήματος");
        builder.CloseComponent();

        if (TaldevelAppInfo != null && !IsLoading)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "container-fluid");
            // Each row gets its own outer sequence number, from 12 to 23, which keeps the rows
            // distinct when they are diffed.
            _addInfoRow(builder, 12, "RuntimeFramework", TaldevelAppInfo.ApplicationEnvironment.RuntimeFramework);
            _addInfoRow(builder, 13, "EnvironmentName", TaldevelAppInfo.HostingEnvironment.EnvironmentName);
            _addInfoRow(builder, 14, "ClientId", TaldevelAppInfo.TaldevelSystemInfo.ClientId);
            _addInfoRow(builder, 15, "MachineName", TaldevelAppInfo.TaldevelSystemInfo.MacineName);
            _addInfoRow(builder, 16, "OSPlatform", TaldevelAppInfo.TaldevelSystemInfo.OSPlatformDescription);
            _addInfoRow(builder, 17, "OSVersion", TaldevelAppInfo.TaldevelSystemInfo.OSVersion);
            _addInfoRow(builder, 18, "OSArchitecture", TaldevelAppInfo.TaldevelSystemInfo.OSArchitecture);
            _addInfoRow(builder, 19, "ProcessorCount", TaldevelAppInfo.TaldevelSystemInfo.ProcessorCount);
            _addInfoRow(builder, 20, "DatabaseEngine", TaldevelAppInfo.AppDatabaseInfo.DatabaseEngineDescription);
            _addInfoRow(builder, 21, "DatabaseServerName", TaldevelAppInfo.AppDatabaseInfo.ServerName);
            _addInfoRow(builder, 22, "DatabaseName", TaldevelAppInfo.AppDatabaseInfo.DatabaseName);
            _addInfoRow(builder, 23, "Installed Runtimes", DotNetRuntimesInfoStr);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders a row with a label and its value
    /// </summary>
    private static void _addInfoRow(RenderTreeBuilder builder, int sequence, string label, object value)
    {
        // Opening a region gives the row its own sequence scope, so the inner numbers 0 to 5 can
        // repeat in every row without colliding.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");
        // The label becomes part of a raw markup string. The value, in contrast, goes through
        // AddContent below, which renders it as encoded text.
        builder.AddMarkupContent(2, "<span class=\"col-xl-2 text-xl-right\"><strong>" + label + ":</strong></span>");
        builder.OpenElement(3, "span");
        builder.AddAttribute(4, "class", "col-xl-10");
        // The value is passed as an object, so a null renders as nothing.
        builder.AddContent(5, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Example: null, "" or "   " all become "-", while "Production" is returned unchanged.
    /// </summary>
    private string _modifyString(string str)
    {
        if (string.IsNullOrWhiteSpace(str))
        {
            return "-";
        }
        return str;
    }
}
