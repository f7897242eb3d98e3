/*
 * Status component deriving from AbstractDetectionStrategyComponent; its markup shows values from
 * the OikothenDto that the parent passes as Model.
 */
using Microsoft.AspNetCore.Components;

using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;

public partial class OikothenStatus : AbstractDetectionStrategyComponent
{
    [Parameter] public OikothenDto Model { get; set; }
}
