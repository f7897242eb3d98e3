/*
 * Blazor component parameters: the parent passes a list of detail stats to show and a callback
 * that takes an int and is invoked from the component's markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

using System.Collections.Generic;

using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen.AnalitikiListaOikothen;

public partial class AnalitikiListaOikothen : ComponentBase
{
    [Parameter] public List<OikothenDetailStatsDto> SelectedDetailStats { get; set; }
    [Parameter] public EventCallback<int> ShowOikothen { get; set; }
}
