/*
 * Card component that takes product version info and a header class as parameters and picks its
 * header title by whether any available versions exist.
 */
using FenraRo.Core.Models;

using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components;

public partial class VersionsInfo
{
    [Parameter]
    public ProductVersionsInfoDto ProductVersionsInfo { get; set; }
    [Parameter]
    public string CardHeaderClass { get; set; }
    private bool HasAvailableVersions
    {
        get
        {
            // False for a null DTO, a null list or an empty list.
            return ProductVersionsInfo != null
                && ProductVersionsInfo.AvailableVersions != null
                && ProductVersionsInfo.AvailableVersions.Any();
        }
    }
    public string CardHeaderTitle => HasAvailableVersions ? "ΠΛΗΡΟΦΟΡΙΕΣ ΕΚΔΟΣΕΩΝ" : "ΠΛΗΡΟΦΟΡΙΕΣ ΕΓΚΑΤΕΣΤΗΜΕΝΩΝ ΕΚΔΟΣΕΩΝ";

    private string defaultCardHeaderClass = "text-white bg-primary d-flex flex-wrap align-items-center py-1";
}
