/*
 * Blazor component that starts a server-side calculation of records for one employee id and shows
 * its progress. On initialisation it joins a SignalR group keyed by that id, subscribes to the
 * service's progress event and builds the request. The button handler sends that request through
 * the same SignalR service. Each progress event replaces the stored progress, and a finished event
 * shows a toast and notifies the parent. Disposal leaves the group and removes the subscription.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public partial class YpologismosApoProtypa : ComponentBase, IAsyncDisposable
{
    [Parameter] public Int32 DaykErgazomenosId { get; set; }

    [Parameter]
    public EventCallback OnYpologismosFinished { get; set; }

    [Inject] public IMisthodosiaAppStateService _appStateSrv { get; set; }
    [Inject] public IToaster _toaster { get; set; }
    [Inject] 
    private DaykHttpService DaykHttpService { get; set; }
    [Inject]
    public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }

    public EnimerosiProgressDto? EnimerosiProgressDto { get; set; }
    public YpologismosDaykApoMisthodosiesRequestDto RequestDto { get; set; }

    public DateTime DateApo { get; set; }
    public DateTime DateEos { get; set; }

    /// <summary>
    /// Percentage done, using integer division: step 3 of 8 gives 300 / 8 = 37. It returns 0 before
    /// any progress arrives or when AllSteps is not positive, which also avoids dividing by zero.
    /// </summary>
    public Int32 ProgressBarValue
    {
        get
        {
            if (EnimerosiProgressDto == null || EnimerosiProgressDto.AllSteps <= 0)
            {
                return 0;
            }

            return (EnimerosiProgressDto.CurrentStep * 100) / EnimerosiProgressDto.AllSteps;
        }
    }

    protected override async Task OnInitializedAsync()
    {
        // Registration comes first, so the handler is attached before a calculation can be
        // started.
        await registerToSignalR();
        RequestDto = new YpologismosDaykApoMisthodosiesRequestDto()
        {
            DaykErgazomenosId = this.DaykErgazomenosId
        };
    }

    private async Task OnYpologismosClicked()
    {
        await MisthodosiaSignalrService.StartYpologismosEggrafonDaykApoProtypaAsync(RequestDto);
        StateHasChanged();
    }

    private void YpologismosEggrafonDaykApoProtypaProgressed(object? sender, EnimerosiProgressDto e)
    {
        // Each event replaces the previous progress rather than merging with it.
        EnimerosiProgressDto = e;

        if (EnimerosiProgressDto.Finished)
        {
            Task.Delay(1000);
            _toaster.Success("Οι Εγγραφές προστέθηκαν.",
                null);
            // Lets the parent react, for example by reloading, once the records exist.
            OnYpologismosFinished.InvokeAsync();
        }

        StateHasChanged();
    }

    private async Task registerToSignalR()
    {
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismos_apo_protypa_{DaykErgazomenosId}");
        MisthodosiaSignalrService.OnYpologismosEggrafonDaykApoProtypaProgressed += this.YpologismosEggrafonDaykApoProtypaProgressed;
    }

    /// <summary>
    /// Uses the same group name as registerToSignalR; changing one without the other would leave
    /// the connection in the group.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismos_apo_protypa_{DaykErgazomenosId}");
        MisthodosiaSignalrService.OnYpologismosEggrafonDaykApoProtypaProgressed -= this.YpologismosEggrafonDaykApoProtypaProgressed;
    }
}
