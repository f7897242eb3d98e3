/*
 * Code-behind for a Blazor staff utilities page with three tools. A yearly leave-interval check
 * calls the HTTP service for the selected year and shows the returned items in a modal. A
 * correction action sends that same year to the service and then reruns the check. A scale check
 * is started through the SignalR service, and its progress events drive a progress bar. The
 * component joins the SignalR group and subscribes during initialization, then leaves and
 * unsubscribes in DisposeAsync.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;

[Layout(typeof(LayoutChooser))]
public partial class UtilitiesProsopikou : IAsyncDisposable
{
    [Inject]
    public ProsopikoSignalrService ProsopikoSignalrService { get; set; }
    
    [Inject]
    private UtilitiesHttpService _utilitiesHttpService { get; set; }

    #region CheckDiastimata AdeionEtous

    public int? CheckDiastimataEtousSelectedYear { get; set; } = DateTime.Now.Year;
    public bool IsCheckDiastimataEtousModalOpen { get; set; }
    public bool IsCheckDiastimataEtousModalStarted { get; set; }
    public bool IsCheckDiastimataEtousModalExecuting { get; set; }
    public bool IsModalDiorthosisOpen { get; set; }
    public bool IsDiorthosiDiastimatonExecuting { get; set; }

    public ObservableCollection<AitisiAdeiasDiastimaCheckInfoDto> AitisiAdeiasDiastimaCheckInfoList { get; set; }

    #endregion

    #region Elegxos Klimakion

    public EnimerosiProgressDto EnimerosiProgress { get; set; }
    public int ProgressBarValue
    {
        get
        {
            // Integer percentage that guards against zero AllSteps; for example, CurrentStep 3 of
            // AllSteps 8 gives 300 / 8 = 37.
            return EnimerosiProgress.AllSteps > 0 ? EnimerosiProgress.CurrentStep * 100 / EnimerosiProgress.AllSteps : 0;
        }
    }

    #endregion

    #region Diorthosi Diastimatos Adeias

    /// <summary>
    /// Defaults to true and is sent as MiDiorthoseisOsousExounMetavallomenoOrario in the correction
    /// request.
    /// </summary>
    public bool EksairesiAftonMeMetavallomenoOrarioStinDiorthosi { get; set; } = true;

    #endregion

    protected override async Task OnInitializedAsync()
    {
        await registerToSignalR();
        
        StateHasChanged();
    }

    #region CheckDiastimata AdeionEtous

    private void OnCheckDiastimataEtousClicked()
    {
        this.IsCheckDiastimataEtousModalOpen = true;
    }

    private async Task OnExecuteCheckDiastimataEtous()
    {
        // Started stays true until GoBack or close, while Executing is cleared once results
        // arrive, so the modal can tell "running" apart from "showing results".
        IsCheckDiastimataEtousModalStarted = true;
        IsCheckDiastimataEtousModalOpen = true;
        IsCheckDiastimataEtousModalExecuting = true;
        
        var result = await this._utilitiesHttpService.CheckDiastimataAdeionValidity(CheckDiastimataEtousSelectedYear.Value);

        // A null service result becomes an empty collection, so the results list is non-null after
        // a run.
        AitisiAdeiasDiastimaCheckInfoList = result != null ? new ObservableCollection<AitisiAdeiasDiastimaCheckInfoDto>(result) : new ObservableCollection<AitisiAdeiasDiastimaCheckInfoDto>();

        IsCheckDiastimataEtousModalExecuting = false;
    }

    private void OnElegxosDiastimatonModalClosed(bool closed)
    {
        this.IsCheckDiastimataEtousModalOpen = false;
        // Closing clears the results and the started flag and leaves the year set back to the
        // current year for the next opening.
        this.CheckDiastimataEtousSelectedYear = null;
        this.IsCheckDiastimataEtousModalStarted = false;
        this.AitisiAdeiasDiastimaCheckInfoList = null;
        this.CheckDiastimataEtousSelectedYear = DateTime.Now.Year;
    }

    private void GoBack()
    {
        // Returns the open modal to its pre-run state without closing it; the selected year is
        // kept.
        this.IsCheckDiastimataEtousModalStarted = false;
        this.AitisiAdeiasDiastimaCheckInfoList = null;
    }

    #endregion

    #region Diorthosi Diastimatos Adeias
    
    private void OnOpenModalDiorthosiClicked()
    {
        this.IsModalDiorthosisOpen = true;
    }

    private async Task OnDiorthosiDiastimatonClicked()
    {
        this.IsDiorthosiDiastimatonExecuting = true;

        await this._utilitiesHttpService.SetCorrectDiastimataAdeionKatharesImeres(new DiorthosiDiastimatonRequest
        {
            Etos = this.CheckDiastimataEtousSelectedYear.Value,
            MiDiorthoseisOsousExounMetavallomenoOrario = this.EksairesiAftonMeMetavallomenoOrarioStinDiorthosi
        });

        this.IsDiorthosiDiastimatonExecuting = false;

        // Reruns the check for the same year so the list reflects the correction; the correction
        // modal closes only after this finishes.
        await this.OnExecuteCheckDiastimataEtous();

        this.IsModalDiorthosisOpen = false;
    }

    #endregion

    private async Task OnCheckKlimakiaClicked()
    {
        // Only starts the check; progress arrives later through OnEnimerosiProgressed.
        await ProsopikoSignalrService.StartCheckKlimakiaAsync();
    }
    
    #region Signalr

    private async Task registerToSignalR()
    {
        await ProsopikoSignalrService.JoinGroupAsync("pub_diaxeirisi_enimerosi_prosopiko");
        // Paired with the unsubscribe in DisposeAsync, which must use the same group name and
        // handler.
        ProsopikoSignalrService.OnCheckKlimakiaProgressed += OnEnimerosiProgressed;
    }
    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync("pub_diaxeirisi_enimerosi_prosopiko");
        ProsopikoSignalrService.OnCheckKlimakiaProgressed -= OnEnimerosiProgressed;
    }
    
    private void OnEnimerosiProgressed(object sender, EnimerosiProgressDto e)
    {
        EnimerosiProgress = e;
        Console.WriteLine($"OnEnimerosiProgressed");

        if (EnimerosiProgress.Finished)
        {
            // Once the check reports Finished, no progress object is kept.
            EnimerosiProgress = null;
        }
        
        // Needed because this handler runs from a service event rather than a UI event, so Blazor
        // would not re-render on its own.
        StateHasChanged();
    }
    
    #endregion
}
