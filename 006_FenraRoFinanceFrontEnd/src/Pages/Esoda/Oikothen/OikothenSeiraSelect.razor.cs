/*
 * Series dropdown that loads its options from local storage, or from the HTTP service when storage
 * has none, then preselects the series whose description equals Seira. Each change of selection
 * calls GetNextAA for the new id and passes a positive result out through SeiraAAChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

using Blazored.LocalStorage;

using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;

public partial class OikothenSeiraSelect : AbstractDetectionStrategyComponent
{
    #region DEPENDENCY INJECTION

    [Inject] private OikothenDataService dataSrv { get; set; }
    [Inject] private OikothenHttpService apiSrv { get; set; }

    #endregion

    #region PARAMETERS

    [Parameter] public int? SeiraId { get; set; }
    [Parameter] public bool IsEnabled { get; set; }
    [Parameter] public EventCallback<int?> SeiraIdChanged { get; set; }
    [Parameter] public string Seira { get; set; }
    [Parameter] public bool IsLabelVisible { get; set; }

    [Parameter] public EventCallback<long> SeiraAAChanged { get; set; }

    #endregion

    #region PROPERTIES

    private ICollection<OikothenSeiraStorageModel> Seires { get; set; }

    #endregion

    #region LIFECYCLE EVENTS

    protected override async Task OnInitializedAsync()
    {
        await GetDataAsync();
        SetDefaultValues();
        await base.OnInitializedAsync();
    }

    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Not awaited by OnInitializedAsync; it runs after GetDataAsync has filled Seires and reports
    /// the first Id whose Perigrafi equals Seira through SeiraIdChanged.
    /// </summary>
    private async void SetDefaultValues()
    {
        if (!string.IsNullOrEmpty(Seira))
        {
            var id = Seires?.FirstOrDefault(x => x.Perigrafi == Seira)?.Id;
            if (id.HasValue)
                await SeiraIdChanged.InvokeAsync(id.Value);
        }

        StateHasChanged();
    }

    /// <summary>
    /// The API is called only when storage returns null or an empty collection, so an empty cache
    /// is refilled from the server.
    /// </summary>
    private async Task GetDataAsync()
    {
        var res = await dataSrv.GetSeiresFromStorageAsync();

        if (res is not null && res.Any())
        {
            Seires = res;
            StateHasChanged();
            return;
        }

        var response = await apiSrv.GetSeires();
        Seires = response.Items.Select(x => new OikothenSeiraStorageModel
        {
            Id = x.SeiraId,
            Perigrafi = x.Perigrafi
        }).ToList();

        StateHasChanged();

        // The write to storage happens only on the API path, after the render request, so the list
        // appears before caching completes.
        await dataSrv.SetSeiresToStorageAsync(Seires);
    }

    #endregion

    #region EVENT HANDLERS
    private int latestId { get; set; }
    /// <summary>
    /// Choosing id 3 twice in a row calls GetNextAA once; a value that does not parse as an int
    /// resets latestId to 0, so choosing 3 again afterwards fetches anew.
    /// </summary>
    private async Task OnSeiraIdChanged(object value)
    {
        if (!int.TryParse($"{value}", out int newValue))
        {
            latestId = 0;
            return;
        }
        if (newValue != latestId)
        {
            var res = await apiSrv.GetNextAA(newValue);
            // A zero or negative result is not forwarded.
            if (res > 0)
                await SeiraAAChanged.InvokeAsync(res);
        }
        latestId = newValue;

        StateHasChanged();
    }

    #endregion
}
