/*
 * Routed list page for ApodeixhEsodonListDto rows that requires an authorized user and can be
 * reached at two paths. It handles two menus: operations items only raise a toaster warning, while
 * a print item stores the chosen document type, picks the filter criteria to print with, and opens
 * the printing modal.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis
{
    [Authorize]
    [Route("/esoda/apodeixeis")]
    [Route("/esoda/apodeixeis/search")]
    public partial class ApodeixeisEsodonList : BaseEntityComponentList<ApodeixhEsodonListDto>
    {
        [Inject]
        private ApodeixeisEsodonHttpService ApodeixeisEsodonHttpSrv { get; set; }

        [Parameter]
        public List<FilterCriteriaDto> PreDefinedFilterCriteria { get; set; } = new List<FilterCriteriaDto>();

        [Parameter]
        public EventCallback<IEnumerable<ApodeixhEsodonListDto>> OnSelectApodeixeis { get; set; }

        [Parameter]
        public bool ForKleisimoTameiou { get; set; }

        [Parameter]
        public bool ShowAddButton { get; set; } = true;

        [Parameter]
        public bool ShowAddSelectedButton { get; set; } = false;

        public bool IsPrintingModalOpen { get; set; } = false;
        private TiposEggrafou? SelectedEktiposi { get; set; }
        /// <summary>
        /// Falls back to Esoda_KatastasiApodixeon while no print item has been chosen, so readers
        /// always get a value.
        /// </summary>
        public TiposEggrafou TyposEgrafouId => SelectedEktiposi.GetValueOrDefault(TiposEggrafou.Esoda_KatastasiApodixeon);
        public List<FilterCriteriaDto> PrintFilterCriteria { get; set; } = default!;

        /// <summary>
        /// Null items are ignored, and any SectionId outside the three listed cases does nothing.
        /// </summary>
        private async Task OnLeitourgiesMenuItemClicked(MenuItem item)
        {
            if (item is not null)
            {
                switch (item.SectionId)
                {
                    case (int)ApodeixeisEsodonLeitourgiesMenuEnum.AnagonisiBarcode:
                        ToasterSrv.Warning("Η λειτουργία δεν είναι υλοποιημένη ακόμα");
                        break;

                    case (int)ApodeixeisEsodonLeitourgiesMenuEnum.AnagonisiFromFile:
                        ToasterSrv.Warning("Η λειτουργία δεν είναι υλοποιημένη ακόμα");
                        break;

                    case (int)ApodeixeisEsodonLeitourgiesMenuEnum.Resta:
                        ToasterSrv.Warning("Η λειτουργία δεν είναι υλοποιημένη ακόμα");
                        break;

                    default:
                        break;
                }
            }
        }

        private async Task OnEktyposeisMenuItemClicked(MenuItem item)
        {
            if (item is not null)
            {
                // SectionId is cast straight into the enum, so print menu ids must match
                // TiposEggrafou values; an id with no matching member still casts without error.
                SelectedEktiposi = (TiposEggrafou)item.SectionId;

                // Only this document type prints without criteria; every other type reuses the
                // filters currently applied in the base list's viewer.
                if (TyposEgrafouId == TiposEggrafou.EkfrasiAnalyshsPoluApodeixewnKatallhlothtas)
                {
                    PrintFilterCriteria = null;
                }
                else
                {
                    PrintFilterCriteria = ListViewer.FilterCriteria;
                }
                // The modal flag is set only after the type and criteria are in place.
                IsPrintingModalOpen = true;
                // Asks for a re-render so the opened modal state is shown.
                StateHasChanged();
            }
        }
    }
}
