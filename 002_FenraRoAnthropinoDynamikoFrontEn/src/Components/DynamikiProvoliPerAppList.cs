/*
 * Shows the active dynamic views of the app in the route as links, grouped into labelled field
 * sets. OnParametersSetAsync builds a new SubsetRequest filtered by appId and energi=true, fetches
 * that subset through DinamikesProvolesHttpService and stores its rows in DinamikiProvoliList.
 * BuildRenderTree renders nothing until that list is set. After that it groups the rows by Group
 * and sorts both the groups and the rows before it emits the card.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Data;
using System.Linq;
using System.Text.Json;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.SvgIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Components;

[Route("/DynamikesProvoles/{AppId:int}")]
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class DynamikiProvoliPerAppList : ComponentBase
{
    [Inject] public DinamikesProvolesHttpService DinamikesProvolesHttpService { get; set; }

    [Parameter]
    public int AppId { get; set; }
    public List<DinamikiProvoliListDto> DinamikiProvoliList { get; set; }
    protected override async Task OnParametersSetAsync()
    {
        // A new request on each parameter change stops filters from piling up. Without it, moving
        // from AppId 3 to AppId 5 would send both appId filters and two energi filters.
        SubsetRequest = new SubsetRequest();
        PropertyFilter _aFilter = new PropertyFilter("appId", AppId.ToString());
        PropertyFilter _bFilter = new PropertyFilter("energi", "true");
        SubsetRequest.Filters.Add(_aFilter);
        SubsetRequest.Filters.Add(_bFilter);
        // While this awaits, the list keeps its previous value, so after AppId changes the old
        // app's views stay on screen until the new subset arrives.
        Subset<DinamikiProvoliListDto> _dinamikesSubset = await DinamikesProvolesHttpService.GetSubset(SubsetRequest);
        DinamikiProvoliList = _dinamikesSubset.Data.ToList();
    }

    public SubsetRequest SubsetRequest { get; set; } = new SubsetRequest();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Blazor can render before the awaited fetch finishes, so until the list is assigned the
        // component outputs nothing, not even the card.
        if (DinamikiProvoliList == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-table mr-1\"></i>\r\n                Δυναμικές προβολές\r\n            </h4></div>\r\n        ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");

        var _groups = DinamikiProvoliList.GroupBy(dp => dp.Group).OrderBy(x => x.Key).ToList();
        foreach (var group in _groups)
        {
            // Null, empty and whitespace-only keys all get the same general label, but a null key
            // and a whitespace key still form separate field sets.
            string _label = string.IsNullOrWhiteSpace(group.Key) ? "Γενικές Δυναμικές Προβολές" : group.Key;

            // Sequence numbers are fixed per source position and repeat inside the loops, which
            // lets the renderer match elements between renders.
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "mb-1");
            builder.OpenComponent<EgFieldSet>(7);
            builder.AddAttribute(8, "Label", _label);
            builder.AddAttribute(9, "Content", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(10, "div");
                contentBuilder.AddAttribute(11, "class", "row");
                foreach (var provoli in group.OrderBy(d => d.Perigrafi))
                {
                    contentBuilder.OpenElement(12, "div");
                    contentBuilder.AddAttribute(13, "class", "col-md-4");
                    contentBuilder.OpenElement(14, "a");
                    contentBuilder.AddAttribute(15, "class", "btn btn-link");
                    // The link carries the page's AppId and the row's Id; for example, AppId 4 and
                    // Id 17 give /DynamikiProvoli/4/17.
                    contentBuilder.AddAttribute(16, "href", $"/DynamikiProvoli/{AppId}/{provoli.Id}");
                    contentBuilder.AddMarkupContent(17, "<i class=\"fas fa-money-check me-1\"></i>");
                    contentBuilder.AddContent(18, provoli.Perigrafi);
                    contentBuilder.CloseElement();
                    contentBuilder.CloseElement();
                }
                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}
