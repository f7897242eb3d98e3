/*
 * Holds the parameters of a link to an ergazomenos page and builds its route from the id and the
 * IsMisthodosia flag.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.Interfaces;

using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public partial class ErgazomenosNavigation
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public int? ErgazomenosId { get; set; }
    [Parameter] public bool IsMisthodosia { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? TextClass { get; set; }
    [Inject] private IAppStateService _appStateSrv { get; set; } = null!;

    /// <summary>
    /// For id 5 this gives /m/Ergazomenos/5 or /Ergazomenos/5, and a null id leaves the last
    /// segment empty.
    /// </summary>
    private string _navigationUrl
        => IsMisthodosia
                ? $"/m/Ergazomenos/{ErgazomenosId}"
                : $"/Ergazomenos/{ErgazomenosId}";
}
