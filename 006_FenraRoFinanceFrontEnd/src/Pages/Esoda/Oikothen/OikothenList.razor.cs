/*
 * Blazor list page for oikothen records, built on the generic entity list base and guarded by
 * authorization. Component parameters toggle the add and bulk-cancel buttons and pass predefined
 * filter criteria. One menu handler cancels the selected rows through the HTTP service one at a
 * time. Another records the chosen document type and opens the printing modal.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Extensions;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;

[Authorize]
public partial class OikothenList
    : BaseEntityComponentList<OikothenListDto>
{

    #region Inject And Parameters

    [Inject]
    private OikothenListHttpService OikothenListHttpSrv { get; set; }

    [Inject]
    private OikothenHttpService OikothenHttpSrv { get; set; }

    [Parameter]
    public bool ShowAddSelectedButton { get; set; } = false;
    [Parameter]
    public bool AllowMazikiAkirosi { get; set; } = false;

    [Parameter]
    public bool ShowAddButton { get; set; } = true;

    [Parameter]
    public List<FilterCriteriaDto> PreDefinedFilterCriteria { get; set; } = new List<FilterCriteriaDto>();
    public TiposEggrafou? SelectedEktiposi { get; set; }

    public bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Falls back to TiposEggrafou.Oikothen until a print menu item has set SelectedEktiposi.
    /// </summary>
    public TiposEggrafou TyposEgrafouId
    {
        get
        {
            return SelectedEktiposi.GetValueOrDefault(TiposEggrafou.Oikothen);
        }
    }

    #endregion Inject And Parameters

    private async Task OnLeitourgiesMenuItemClicked(MenuItem item)
    {
        if (item != null)
        {
            // Only section 1 starts cancellation. Any other section of this menu does nothing.
            if (item.SectionId == 1)
            {
                await MazikiAkirosiEpilegmenon();
            }
        }
    }

    private class PrintKatastasiFilters
    {
        public DateTime Apo { get; set; }
        public DateTime Eos { get; set; }
        public int? SeiraId { get; set; }
        public bool? HasApodeixh { get; set; }
        public List<int> EkdotesIds { get; set; }
        public int? AaApo { get; set; }
        public int? AaEos { get; set; }
    }

    string PrintKatastasisFiltersHasApodeixhTitle = "Όλες οι αποδείξεις";

    private async Task MazikiAkirosiEpilegmenon()
    {
        // An empty selection returns before any request or toast.
        if (SelectedItems.Count() == 0)
        {
            return;
        }

        // Without bulk permission, exactly one selected row may proceed. Two or more produce a
        // warning and no request.
        if (!AllowMazikiAkirosi)
        {
            if (SelectedItems.Count() > 1)
            {
                ToasterSrv.Warning("Δεν επιτρέπεται η μαζική ακύρωση");
                return;
            }
        }

        // Holds the row currently being cancelled so the catch can name it. The loop stops at the
        // first failure, and rows cancelled before it stay cancelled.
        OikothenListDto curOikthen = null;
        try
        {
            foreach (var item in SelectedItems)
            {
                curOikthen = item;

                await OikothenHttpSrv.AkyrosiOikothen(item.Id);
                
                ToasterSrv.Warning($"Η ακύρωση του οίκοθεν {item.SeiraAA} ολοκληρώθηκε");
            }
        }
        catch (Exception ex)
        {
            ToasterSrv.Warning($"Η ακύρωση απέτυχε στο οίκοθεν {curOikthen?.SeiraAA}");
        }
    }

    private async Task OnEktyposeisMenuItemClicked(MenuItem item)
    {
        if (item != null)
        {
            // SectionId is cast straight to the enum, so print menu section ids must equal
            // TiposEggrafou values.
            SelectedEktiposi = (TiposEggrafou)item.SectionId;
            IsPrintingModalOpen = true;
            // Re-renders the component so the opened modal appears.
            StateHasChanged();
        }
    }

}
