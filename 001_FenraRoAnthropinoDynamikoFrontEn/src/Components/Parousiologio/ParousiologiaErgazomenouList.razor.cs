/*
 * Authorized Blazor page at /ParousiologiaErgazomenou that lists grouped employee records through
 * BaseList, filling Subset by sending the current SubsetRequest to the injected HTTP service.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/ParousiologiaErgazomenou")]
public partial class ParousiologiaErgazomenouList : BaseList<GroupedKatastasiParousiologiouErgazomenonDto>
{
    /// <summary>
    /// Set by dependency injection when the component is created, so it is available before
    /// LoadSubset runs.
    /// </summary>
    [Inject] public ParousiologioHttpService ParousiologioHttpService { get; set; }

    public override async Task LoadSubset()
    {
        // Replaces Subset with whatever the service returns.
        Subset = await ParousiologioHttpService.GetSubsetParousiologiaErgazomenou(SubsetRequest);
    }
}
