/*
 * Starts long-running payroll maintenance operations through the SignalR service and tracks their
 * progress. On initialization the component joins the pub_diaxeirisi_enimerosi group and attaches
 * one handler to three progress events; DisposeAsync leaves the group and detaches the same
 * handler, so the two must stay paired. Each start action resets EnimerosiProgress to an empty
 * DTO, and the shared handler then replaces it with each reported state.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Utilities;




[Route("/diaxeirisi/UtilitiesMisthodosia")]
[Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
public partial class UtilitiesMisthodosias : ComponentBase, IAsyncDisposable
{
    [Inject] public MisthodosiaSignalrService? MisthodosiaSignalrService { get; set; }
    [Inject] public IToaster? toaster { get; set; }
    public EnimerosiProgressDto? EnimerosiProgress { get; set; }

    public bool IsDimiourgiaForonModalOpen { get; set; }
    /// <summary>
    /// Both dates default to the moment the component is created and are passed unchanged as the
    /// range for StartDimiourgiaForonAsync.
    /// </summary>
    public DateTime ImerominiaForonApo { get; set; } = DateTime.Now;
    public DateTime ImerominiaForonEos { get; set; } = DateTime.Now;

    public bool IsApofasisKlimakionFixModalOpen { get; set; }

    /// <summary>
    /// Integer percentage of CurrentStep over AllSteps, e.g. 7 of 9 gives 700/9 = 77 after
    /// truncation; returns 0 when AllSteps is zero or negative to avoid dividing by zero.
    /// EnimerosiProgress must not be null when this is read.
    /// </summary>
    public int ProgressBarValue
    {
        get
        {
            if (EnimerosiProgress!.AllSteps <= 0)
            {
                return 0;
            }
            return (EnimerosiProgress.CurrentStep * 100) / EnimerosiProgress.AllSteps;
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await this.registerToSignalR();
        StateHasChanged();
    }

    private async Task OnEnimerosiOlonTonOsykClicked()
    {
        await MisthodosiaSignalrService!.StartEnimerosiOlonTonOsykAsync();
        // Replaces any previous run's state with a fresh DTO once the start call has returned.
        EnimerosiProgress = new EnimerosiProgressDto();
        StateHasChanged();
    }

    private async Task OnEnimerosiProtypaStoixeiakClicked()
    {
        await MisthodosiaSignalrService!.StartEnimerosiProtypaStoixeiaAsync();
        EnimerosiProgress = new EnimerosiProgressDto();
        StateHasChanged();
    }

    private async Task OnDimiourgiaForonClicked()
    {
        await MisthodosiaSignalrService!.StartDimiourgiaForonAsync(ImerominiaForonApo, ImerominiaForonEos);
        EnimerosiProgress = new EnimerosiProgressDto();
        IsDimiourgiaForonModalOpen = false;
        StateHasChanged();
    }

    private async Task registerToSignalR()
    {
        await MisthodosiaSignalrService!.JoinGroupAsync("pub_diaxeirisi_enimerosi");

        MisthodosiaSignalrService.OnEnimerosiOlonTonOsykProgressed += OnEnimerosiProgressed;
        MisthodosiaSignalrService.OnEnimerosiProtypaStoixeiaProgressed += OnEnimerosiProgressed;
        MisthodosiaSignalrService.OnDimiourgiaForonProgressed += OnEnimerosiProgressed;
    }

    public async ValueTask DisposeAsync()
    {
        await MisthodosiaSignalrService!.LeaveGroupAsync("pub_diaxeirisi_enimerosi");

        MisthodosiaSignalrService!.OnEnimerosiOlonTonOsykProgressed -= OnEnimerosiProgressed;
        MisthodosiaSignalrService.OnEnimerosiProtypaStoixeiaProgressed -= OnEnimerosiProgressed;
        MisthodosiaSignalrService.OnDimiourgiaForonProgressed -= OnEnimerosiProgressed;
    }

    /// <summary>
    /// Shared by all three progress events, so it cannot tell which operation reported. A finished
    /// run without a stopping error clears EnimerosiProgress and shows a success toast; one with a
    /// stopping error keeps its last DTO.
    /// </summary>
    private void OnEnimerosiProgressed(object sender, EnimerosiProgressDto e)
    {
        EnimerosiProgress = e;
        if (EnimerosiProgress.Finished && !EnimerosiProgress.HasStoppingError)
        {
            EnimerosiProgress = null;
            toaster!.Success("Η Λειτουργία ολοκληρώθηκε");
        }
        StateHasChanged();
    }
}
