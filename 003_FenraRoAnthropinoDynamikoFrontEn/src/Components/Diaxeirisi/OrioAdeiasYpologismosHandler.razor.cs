/*
 * Runs a bulk leave-limit calculation from a Blazor component. On init it fills in a default date
 * range for the selected year, joins a SignalR group whose name comes from an id built from
 * today's date, and subscribes to progress events. Opening the modal builds the request from the
 * date range, the app-state employer and an optional single employee. Starting checks the inputs,
 * registers again and sends the request as JSON over SignalR. Progress events update the view, and
 * Dispose detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using Newtonsoft.Json;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
  public partial class OrioAdeiasYpologismosHandler : IDisposable
  {
    /// <summary>
    /// Today at midnight; it seeds the calculation id in _RegisterToSignalR and is the fallback
    /// year.
    /// </summary>
    private DateTime _today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

    [Parameter]
    public DateTime? Apo { get; set; }

    [Parameter]
    public int? SelectedEtos { get; set; } = DateTime.Now.Year;

    [Parameter]
    public DateTime? Eos { get; set; }

    [Parameter]
    public int? ErgazomenosId { get; set; }

    [Parameter]
    public EventCallback OnCompleted { get; set; }

    [Inject]
    private ProsopikoSignalrService ProsopikoSignalrService { get; set; }

    [Inject]
    private EidosAdeiasHttpService EidosAdeiasHttpService { get; set; }

    [Inject]
    private Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }

    [Inject]
    private IProsopikoAppStateService AppStateService { get; set; }


    public List<EidosAdeiasDto> EidiAdeias { get; set; }
    public MazikosYpologismosOrionRequestDto MazikosYpologismosOrionRequestDto { get; set; }
    public YpologismosOrionAdeiasProgressDto YpologismosOrionAdeiasProgressDto { get; set; }
    public bool IsOpenMazikiDimiourgiaModal { get; set; }


    protected override async Task OnInitializedAsync()
    {
      if (!SelectedEtos.HasValue)
        SelectedEtos = _today.Year;

      if (!Apo.HasValue)
        Apo = new DateTime(SelectedEtos.Value, 1, 1).Date;

      // For year Y, Apo defaults to 1 January of Y and Eos to 1 January of Y+1 minus one day,
      // which is 31 December of Y.
      if (!Eos.HasValue)
        Eos = new DateTime(SelectedEtos.Value + 1, 1, 1).AddDays(-1).Date;

      await _RegisterToSignalR();
    }

    private async Task _RegisterToSignalR()
    {
      // The group name embeds this id, so only progress published for this calculation id reaches
      // the component.
      var ypologismosId = DateTimeHelper.ToGuid(_today, true).ToString();
      var groupName = $"pub_oriaAdeionMazika_{ypologismosId}";

      // Replaces any earlier progress with a fresh object that carries only the id.
      YpologismosOrionAdeiasProgressDto = new YpologismosOrionAdeiasProgressDto
      {
        YpologismosId = ypologismosId
      };

      await ProsopikoSignalrService.JoinGroupAsync(groupName);


      // Removing the handler before adding it keeps repeated registrations, at init and on each
      // start, from attaching it twice.
      ProsopikoSignalrService.OnYpologismosOrionAdeiasProgressed -= OnYpologismosProgressed;
      ProsopikoSignalrService.OnYpologismosOrionAdeiasProgressed += OnYpologismosProgressed;
    }

    private void OnYpologismosProgressed(object sender, YpologismosOrionAdeiasProgressDto e)
    {
      // The incoming payload replaces the stored progress completely.
      YpologismosOrionAdeiasProgressDto = e;

      // A started calculation forces the modal open, even if it was triggered elsewhere in the
      // same group.
      if (YpologismosOrionAdeiasProgressDto.YpologismosStarted)
        IsOpenMazikiDimiourgiaModal = true;

      if (YpologismosOrionAdeiasProgressDto.YpologismosCompleted)
        OnCompleted.InvokeAsync();

      StateHasChanged();
    }

    private async Task OnYpologismosOrionStarted()
    {
      if (!Apo.HasValue || !Eos.HasValue)
      {
        Toaster.Warning("To Από και Έως είναι Απαραίτητα");
        return;
      }

      // Relies on OpenMazikiEktelesiModal having created the request first.
      if (!MazikosYpologismosOrionRequestDto.EidosAdeiasIdGiaYpologismo.HasValue)
      {
        Toaster.Warning("Ειναι Απαραίτητο να επιλέξετε κάποιο Είδος Αδείας");
        return;
      }

      // Registering again resets the progress before the request is sent, so the modal starts from
      // empty progress.
      await _RegisterToSignalR();
      var serializedObject = JsonConvert.SerializeObject(MazikosYpologismosOrionRequestDto);
      await ProsopikoSignalrService.StartYpologismosOrionAdeias(serializedObject);
      StateHasChanged();
    }


    protected void OpenMazikiEktelesiModal()
    {
      if (!Apo.HasValue || !Eos.HasValue)
      {
        Toaster.Warning("To Από και Έως είναι Απαραίτητα");
        return;
      }

      YpologismosOrionAdeiasProgressDto = new YpologismosOrionAdeiasProgressDto();
      MazikosYpologismosOrionRequestDto = new MazikosYpologismosOrionRequestDto()
      {
        Apo = Apo.Value,
        Eos = Eos.Value,
        ErgodotisId = AppStateService.SelectedErgodotisId
      };

      // When the component is bound to one employee, the request is limited to that employee.
      if (ErgazomenosId.HasValue)
        MazikosYpologismosOrionRequestDto.ErgazomenoiIds.Add(ErgazomenosId.Value);

      IsOpenMazikiDimiourgiaModal = true;
    }

    public void Dispose()
    {
      ProsopikoSignalrService.OnYpologismosOrionAdeiasProgressed -= OnYpologismosProgressed;
    }
  }
}
