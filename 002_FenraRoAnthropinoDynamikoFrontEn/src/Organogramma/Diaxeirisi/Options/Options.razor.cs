/*
 * A Blazor page, limited to the "Diacheiristis" role, that loads every configuration group over
 * HTTP and keeps them in memory. The user can expand one group at a time, toggle boolean options,
 * and add or remove options. All of these edits change the in-memory ConfigurationGroups list, and
 * SaveAllChanges then sends the whole list back and reloads it. An activation file is uploaded to
 * a URL taken from the service; on success the page shows toasts and asks the service to restart
 * the application.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Options;

[Authorize(Roles = "Diacheiristis")]
[Layout(typeof(MainLayout))]
public partial class Options : ComponentBase
{
    [Inject] public IServiceProvider serviceProvider { get; set; }

    [Inject] public ConfigurationHttpService _configurationHttpService { get; set; }

    [Inject] public NavigationManager NavigationManager { get; set; }

    public List<ConfigurationGroupDto> ConfigurationGroups { get; set; }

    bool IsAddingArxeioEnergopoihshs { get; set; }

    ConfigurationGroupDto VisibleGroup { get; set; }

    protected override async Task OnInitializedAsync()
    {
        ConfigurationGroups = await _configurationHttpService.GetAllOptions();
        // Sorts by Ordering, then Description, so groups that share an Ordering appear in
        // alphabetical order.
        ConfigurationGroups = ConfigurationGroups.OrderBy(c => c.Ordering).ThenBy(c => c.Description).ToList();
    }

    void OnShowOptionsButtonClicked(ConfigurationGroupDto group)
    {
        // Clicking the group that is already shown hides it, so at most one group is expanded.
        if (group == VisibleGroup)
            VisibleGroup = null;
        else
            VisibleGroup = group;

        StateHasChanged();
    }

    async Task SaveAllChanges()
    {
        await _configurationHttpService.UpdateAllOptions(ConfigurationGroups);
        ConfigurationGroups = await _configurationHttpService.GetAllOptions();
        StateHasChanged();
    }

    void OnCheckBoxButtonClicked(ConfigurationOptionDto option)
    {
        // Values are kept as strings, so "True" becomes "False". Convert.ToBoolean throws on text
        // that is not a boolean.
        option.Value = Convert.ToString(!Convert.ToBoolean(option.Value));
    }

    public void OnOptionsAdded(ConfigurationGroupDto confGroup, List<ConfigurationOptionDto> items)
    {
        confGroup.ConfigurationOptions.AddRange(items);
        StateHasChanged();
    }

    public void OnOptionsDeleted(ConfigurationGroupDto confGroup, List<ConfigurationOptionDto> items)
    {
        foreach (var item in items)
            confGroup.ConfigurationOptions.Remove(item);

        StateHasChanged();
    }

    async void OnRestartAppClicked()
    {
        await _configurationHttpService.RestartApplication();
        StateHasChanged();
    }

    public string UploadUrl
    {
        get => ToAbsoluteUrl(_configurationHttpService.UpdateActivationFileUrl);
    }

    public string ToAbsoluteUrl(string url)
    {
        // NavigationManager.BaseUri ends with a slash, so the service URL must be relative with no
        // leading slash.
        return NavigationManager.BaseUri + url;
    }

    void OnSuccessHandler(UploadSuccessEventArgs e)
    {
        var toaster = serviceProvider.GetRequiredService<IToaster>();
        toaster.Success("Η εισαγωγή του αρχείου ήταν επιτυχής.", "Ενημέρωση");
        // Resets the flag for adding an activation file, now that the upload has succeeded.
        IsAddingArxeioEnergopoihshs = false;
        toaster.Success("Γίνεται επανεκκίνηση της εφαρμογής.", "Ενημέρωση");
        // Not awaited, because OnRestartAppClicked is async void, so this handler returns before
        // the restart call finishes.
        OnRestartAppClicked();
    }

    void OnErrorHandler(UploadErrorEventArgs e)
    {
        var toaster = serviceProvider.GetRequiredService<IToaster>();
        toaster.Error("Πρόβλημα κατά την εισαγωγή του αρχείου.", "Πρόβλημα");

        // The error event covers both upload and remove, and the log wording follows whichever one
        // failed.
        var state = e.Operation == UploadOperationType.Upload ? "uploaded" : "removed";

        foreach (UploadFileInfo file in e.Files)
        {
            Console.WriteLine($"The file {file.Name} could NOT be {state}");
        }
    }
}
