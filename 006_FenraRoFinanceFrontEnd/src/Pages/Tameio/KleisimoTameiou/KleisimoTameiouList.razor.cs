/*
 * Lists cash-closing records and opens a printing modal for the document type picked from a print
 * menu. A menu click stores the chosen type, copies an id from the first selected row into
 * SelectedItemId, and opens the modal. TyposEgrafouId falls back to the collection-letter type
 * while nothing is picked. The receipts filter is built from that same SelectedItemId, so it can
 * only be read once an id has been set.
 */
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Triplotipa;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using ApodeixeisEsodonFilters = FenraRo.Finance.Core.Abstractions.FilterCriteria.ApodeixeisEsodonFilters;
using FilterCriteriaDto = FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto;
using MenuItem = FenraRo.Finance.FrontEnd.ViewModels.MenuItem;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.KleisimoTameiou;

[Authorize]
[Route("/esoda/kleisimotameiou")]
public partial class KleisimoTameiouList : BaseEntityComponentList<KleisimoTameiouListDto>
{
    [Inject] private KleisimoTameiouHttpService KleisimoTameiouHttpService { get; set; } = null!;
    [Inject] private TriplotipaHttpService TriplotipaHttpService { get; set; } = null!;
    [Inject] private GrammateiaHttpService GrammateiaHttpService { get; set; } = null!;
    [Inject] private ApodeixeisEsodonHttpService ApodeixeisEsodonHttpService { get; set; } = null!;
    
    public bool IsPrintingModalOpen { get; set; }
    private bool IsGrammatioModalOpen { get; set; }
    private bool IsTriplotipoModalOpen { get; set; }
    private bool IsApodeixeisModalOpen { get; set; }

    public TiposEggrafou TyposEgrafouId => SelectedEktiposi ?? TiposEggrafou.Esoda_GrammatioEispraxhs;
    public TiposEggrafou? SelectedEktiposi { get; set; }

    private async Task OnEktyposeisMenuItemClicked(MenuItem item)
    {
        if (item is not null)
        {
            // SectionId is cast straight to the enum, so each print menu item's section id has to
            // match a TiposEggrafou value.
            SelectedEktiposi = (TiposEggrafou)item.SectionId;

            // Any other document type leaves SelectedItemId at whatever value it already had.
            switch (SelectedEktiposi)
            {
                case TiposEggrafou.Esoda_GrammatioEispraxhs:
                case TiposEggrafou.Esoda_KatastasiApodixeon:
                case TiposEggrafou.Esoda_KatastasiApodixeonAnalytika:
                    // At least one row must be selected here, since First() throws on an empty
                    // selection.
                    SelectedItemId = SelectedItems.First().GrammatioId;
                    break;
                case TiposEggrafou.Esoda_Triplotipo:
                    SelectedItemId = SelectedItems.First().TriplotipoId;
                    break;
            }

            IsPrintingModalOpen = true;
            // Asks Blazor to re-render so the modal flag takes effect.
            StateHasChanged();
        }
    }

    private List<FilterCriteriaDto> PreDefinedFilterListasApodeixeonCriteria
    {
        get
        {
            var grammatioFilter = new ApodeixeisEsodonFilters().GrammatioId;
            grammatioFilter.IsSelected = true;
            // .Value throws if no id has been selected yet.
            grammatioFilter.Value = SelectedItemId!.Value;
            return new() { grammatioFilter };
        }
    }
}
