/*
 * Authorized list page for GrammatiaListDto rows, served at two routes. A print menu click records
 * the chosen document type and sets IsPrintingModalOpen.
 */
using FenraRo.Core.Statics;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;

[Authorize]
[Route("/esoda/grammatia")]
[Route("/esoda/grammatia/search")]
public partial class GrammateiaList : BaseEntityComponentList<GrammatiaListDto>
{
    [Inject] public GrammateiaHttpService GrammateiaHttpSrv { get; set; }

    private bool IsPrintingModalOpen { get; set; }
    /// <summary>
    /// Falls back to the search document type until a menu item has set SelectedEktiposi.
    /// </summary>
    public TiposEggrafou TyposEgrafouId => SelectedEktiposi ?? TiposEggrafou.Esoda_Grammatio_AnazitisiGrammatiou;
    public TiposEggrafou? SelectedEktiposi { get; set; }

    private async Task OnEktyposeisMenuItemClicked(MenuItem item)
    {
        if (item != null)
        {
            // SectionId is cast straight to TiposEggrafou, so menu section ids must match the enum
            // values.
            SelectedEktiposi = (TiposEggrafou)item.SectionId;
            IsPrintingModalOpen = true;
        }

        // A re-render is requested even when item is null.
        StateHasChanged();
    }
}
