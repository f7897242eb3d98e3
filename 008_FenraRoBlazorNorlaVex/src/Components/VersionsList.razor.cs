/*
 * Component whose only code-behind member is a parameter holding product versions.
 */
using FenraRo.Core.Models;

using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components;

public partial class VersionsList
{
    [Parameter]
    public List<ProductVersionDto> ProductVersions { get; set; }
}
