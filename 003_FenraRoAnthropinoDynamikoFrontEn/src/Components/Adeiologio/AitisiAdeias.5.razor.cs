using FenraRo.AnthropinoDynamiko.FrontEnd.Account;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components.SystemIkonografiseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components.UserInformation;
using FenraRo.Core.APIBlazorIntegration.ClientConfigurations.Mvc;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Dromologio;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using FenraRo.Dms.Core.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Grid.Base;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Authorize]
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
[Route($"/Adeiologio/AitisiAdeias/{{{nameof(AitisiAdeiasId)}:int}}")]
public partial class AitisiAdeias : IDisposable
{
    /// <summary>
    /// Initialised empty so the page can render before loading without null checks.
    /// </summary>
    public List<EidosAdeiasDto> FilteredEidiAdeias { get; set; } = new();

    List<ThesiErgazomenouDto> TheseisPouEinaiProistamenosOrEpoptis { get; set; } = new();

    /// <summary>
    /// Stays empty unless filled elsewhere, so the page can render before loading.
    /// </summary>
    public List<ErgazomenosMeThesiBaseDto> ErgazomenoiWhenUserHasPermissionToSubmitForOthers { get; set; } = new();
    /// <summary>
    /// Starts at the current local date and time, including the time of day, not midnight.
    /// </summary>
    public DateTime? MaxImerominiaDiastimatonEos { get; set; } = DateTime.Now;

    /// <summary>
    /// The object parameter is ignored; it only lets the method match a click handler signature
    /// before handing off to the rebuild routine.
    /// </summary>
    private async void OnAnadomisiEgkriseonButtonClicked(object o)
    {
        await OnAnadomisiEgkriseonClicked();
    }
}
