/*
 * Holds the option lists and upper date bound used by this component's form, plus a button handler
 * that forwards to OnAnadomisiEgkriseonClicked.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Authorize]
public partial class AitisiAdeias : IDisposable
{
    public List<EidosAdeiasDto> FilteredEidiAdeias { get; set; } = new();

    List<ThesiErgazomenouDto> TheseisPouEinaiProistamenosOrEpoptis { get; set; } = new();

    public List<ErgazomenosMeThesiBaseDto> ErgazomenoiWhenUserHasPermissionToSubmitForOthers { get; set; } = new();
    /// <summary>
    /// Set to the local time when the component instance is constructed, not when it renders.
    /// </summary>
    public DateTime? MaxImerominiaDiastimatonEos { get; set; } = DateTime.Now;

    /// <summary>
    /// The object argument is ignored, so this adapts a one-argument click callback to the
    /// parameterless OnAnadomisiEgkriseonClicked.
    /// </summary>
    private async void OnAnadomisiEgkriseonButtonClicked(object o)
    {
        await OnAnadomisiEgkriseonClicked();
    }
}
