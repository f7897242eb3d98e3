/*
 * Card component for application version information: it loads the info once at initialization,
 * lets the user refresh it, sends an update request and then moves to the updater page, and, after
 * a successful contract fetch, closes the confirm dialog and asks the configuration service to
 * restart the application.
 */
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;

using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components;

public partial class Version
{
    [Inject]
    public ConfigurationHttpService configurationHttpService { get; set; }
    [Inject]
    public VersionHttpService VersionHttpService { get; set; }
    [Inject]
    public NavigationManager NavigationManager { get; set; }
    [Parameter]
    public string CardHeaderClass { get; set; }

    private VersionInfoDto VersionInfo { get; set; }
    private bool IsLoading { get; set; }
    private bool IsConfirmDialogOpen { get; set; }

    private string NetRuntimeVersion
    {
        get
        {
            if (VersionInfo != null && !string.IsNullOrEmpty(VersionInfo.LatestVersion))
            {
                var version = VersionInfo.LatestVersion.Split('.')
                    .Where(x => x != ".")
                    .ToArray();

                if (version.Count() >= 1)
                {
                    // Keeps only the major part, so "8.2.1" splits into "8", "2", "1" and yields
                    // "8.0"; a null VersionInfo or an empty LatestVersion yields null instead.
                    return version[0] + ".0";
                }
            }
            return null;
        }
    }

    //initialization
    protected override async Task OnInitializedAsync()
    {
        VersionInfo = await VersionHttpService.GetAppVersionInfo();
        StateHasChanged();
    }

    //ui events
    private async void OnVersionCheckClicked()
    {
        IsLoading = true;
        var result = await VersionHttpService.GetAppVersionRefreshed();

        // A null refresh result keeps the previously shown info instead of clearing it.
        if (result != null)
        {
            VersionInfo = result;
        }
        IsLoading = false;
        StateHasChanged();
    }

    public string defaultCardHeaderClass = "text-white bg-primary d-flex flex-wrap align-items-center py-1";

    private async void OnUpdateApplicationClicked()
    {
        // The update request is awaited before navigating, so the updater page opens only after
        // the call returns.
        await VersionHttpService.UpdateApplication(VersionInfo);
        StartUpdate();
    }

    private async void TryGetCustomerLatestApprovedContracts()
    {
        var result = await VersionHttpService.TryGetCustomerLatestApprovedContracts();

        // On false the dialog stays open and no restart is requested.
        if (result)
        {
            IsConfirmDialogOpen = false;
            await configurationHttpService.RestartApplication();
            StateHasChanged();
        }

    }


    private void StartUpdate()
    {
        // Client-side navigation without a full page reload, adding a browser history entry.
        NavigationManager.NavigateTo("/diaxeirisi/versionupdater", forceLoad: false, replace: false);
    }
}
