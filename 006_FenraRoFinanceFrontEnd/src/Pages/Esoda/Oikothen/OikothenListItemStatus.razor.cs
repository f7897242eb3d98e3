/*
 * Status component deriving from AbstractDetectionStrategyComponent; the parent supplies one
 * OikothenListDto as Model, and the markup reads its values from that object.
 */
using Microsoft.AspNetCore.Components;

using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;

public partial class OikothenListItemStatus : AbstractDetectionStrategyComponent
{
    [Parameter] public OikothenListDto Model { get; set; }
}
