/*
 * Edits the application configuration. The configuration comes from a cascading value or, when
 * none is supplied, is loaded from the configuration HTTP service on initialization. Saving sends
 * it back and reports the outcome through alerts, and a backup file can be downloaded. A reset
 * asks the server to restore the configuration and then reloads it. A verification view model,
 * checked by a validator, decides whether the form counts as valid.
 */
using FenraRo.Blazor.NorlaVex.Alerts;
using FenraRo.Blazor.NorlaVex.Cascades;
using FenraRo.Blazor.NorlaVex.Components.Shared;
using FenraRo.Blazor.NorlaVex.Components.Tabs;
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.Blazor.NorlaVex.Models.Common;
using FenraRo.Blazor.NorlaVex.Security;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Strings;
using FenraRo.Blazor.NorlaVex.Utils;
using FenraRo.Blazor.NorlaVex.Validation;
using FenraRo.Blazor.NorlaVex.ViewModels.Configuration;
using FenraRo.Dms.Core.Abstractions.Help;
using Microsoft.AspNetCore.Components;
using System.Text.Json;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.Blazor.NorlaVex.Components.Configuration;

public partial class ConfigurationDetail : ComponentBase
{
    /// <summary>
    /// When an ancestor cascades this value, initialization makes no request, and that supplied
    /// object is the one edited and saved.
    /// </summary>
    [CascadingParameter(Name = GlobalCascade.ConfigurationCascade)]
    public ConfigurationData Configuration { get; set; }

    [Inject] private ConfigurationHttpService ConfigurationHttpService { get; set; } = null!;
    [Inject] private CommonListsBaseHttpService CommonListsBaseService { get; set; } = null!;
    [Inject] private NavigationManager navigationManager { get; set; } = default!;
    [Inject] private TimeZoneService TimeZoneService { get; set; } = null!;

    [Inject] private AlertService Alert { get; set; } = null!;

    private ConfigurationSingleVerificationViewModel configurationVerificationViewModel = new();

    bool isLoadingConfiguration = false;

    /// <summary>
    /// Navigates inside the app without forcing a full page load, unlike the log and report links,
    /// which pass forceLoad.
    /// </summary>
    private void OpenChangesPage()
    {
        navigationManager.NavigateTo("/log-file/");
    }

    protected override async Task OnInitializedAsync()
    {
        if (Configuration == null)
            Configuration = await ConfigurationHttpService.GetAsync();
    }

    private async Task OnEditClick()
    {
        // The success alert is shown only when the update succeeds; failures show the server message.
        var result = await ConfigurationHttpService.UpdateAsync(Configuration);
        if (result.Successful == false)
        {
            Alert.ShowError(result.Message);
            return;
        }
        Alert.ShowSuccess("Cambio Guardado Exitosamente");
    }

    private async Task onDownloadBackup()
    {
        // Only a failure is reported; a successful download shows no alert.
        ServiceResult result = await ConfigurationHttpService.DownloadConfigurationBackupFileAsync();
        if (result.Successful == false)
            Alert.ShowError(result.Message);
    }

    private async Task resetConfiguration()
    {
        await ConfigurationHttpService.ResetConfigurationAsync();
        // Replacing the verification view model with a fresh instance clears any verification
        // input entered before the reset.
        configurationVerificationViewModel = new();
        // The configuration is always reloaded so the form shows the values after the reset.
        Configuration = await ConfigurationHttpService.GetAsync();
    }

    /// <summary>
    /// The validator runs on every read, so each check reflects the current verification input
    /// rather than an earlier result.
    /// </summary>
    private bool formIsValid
        => new ConfigurationVerificationViewModelValidator().Validate(configurationVerificationViewModel).IsValid;
}
