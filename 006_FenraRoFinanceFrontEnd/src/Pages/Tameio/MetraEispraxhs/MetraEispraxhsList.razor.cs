/*
 * Routed, authorized list page for MetroEispraxhsListDto rows built on BaseEntityComponentList;
 * after the first render it turns an optional KatastasiId parameter into a predefined filter on
 * the list viewer.
 */
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.MetraEispraxhs;

[Route("/esoda/metraeispraxhs")]
[Route("/esoda/metraeispraxhs/search")]
[Authorize]
public partial class MetraEispraxhsList : BaseEntityComponentList<MetroEispraxhsListDto>
{
    [Inject]
    public MetroEispraxhsHttpService MetroEispraxhsHttpSrv { get; set; }

    [Parameter]
    public int? KatastasiId { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            // Without a value the viewer keeps whatever criteria it already had.
            if (KatastasiId.HasValue)
            {
                // Replaces any existing criteria with one entry named "KatastasiId" holding the id
                // as text, e.g. 3 becomes "3".
                ListViewer.PreDefinedFilterCriteria = new()
                {
                    new()
                    {
                        Name = nameof(KatastasiId),
                        Value = KatastasiId.Value.ToString()
                    },
                };
                // The criteria are set after rendering, so a re-render is queued to show the
                // filtered list.
                this.StateHasChanged();
            }
        }
    }  
}
