/*
 * Code-behind for the income documents list, served at /esoda/parastatikaesodwn and its /search
 * route to authorized users inside MainLayout. After the first render it gives the list viewer a
 * predefined filter. When a print menu item is picked, it records the document type and the print
 * filter criteria, then opens the preview that the render code shows.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using Newtonsoft.Json;
using Telerik.DataSource;
using System.Web;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.ParastatikaEsodwn;

[Authorize]
[Layout(typeof(FrontEnd.Shared.Layouts.MainLayout))]
[Route("/esoda/parastatikaesodwn")]
[Route("/esoda/parastatikaesodwn/search")]
public partial class ParastatikaEsodwnList : BaseEntityComponentList<TriplotipoListDto>
{
    [Inject] public ParastatikaEsodwnHttpService ParastatikaEsodwnHttpService { get; set; }

  
    public List<FilterCriteriaDto>? PrintFilterCriteria { get; set; }
    public bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Falls back to Esoda_ParastatikaList until a print menu item sets SelectedEktiposi.
    /// </summary>
    public TiposEggrafou TyposEgrafouId => SelectedEktiposi ?? TiposEggrafou.Esoda_ParastatikaList;
    public TiposEggrafou? SelectedEktiposi { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            // Done in OnAfterRender because ListViewer is only captured once the viewer has
            // rendered. The firstRender check keeps the filter from being reassigned on every
            // later render.
            ListViewer.PreDefinedFilterCriteria = new List<FilterCriteriaDto>()
            {
                new FilterCriteriaDto()
                {
                    Value = "true",
                    Name = "OnlyParastatikaEsodon"
                },
            };   
        }

       
        base.OnAfterRender(firstRender);
    }

    private async Task OnEktyposeisMenuItemClicked(MenuItem item)
    {
        // A null menu item does nothing and leaves the preview closed.
        if (item is not null)
        {
            // The menu item's SectionId is taken as the document type. For
            // ΕΠΙΤΑΓΗ_ΕΙΣΠΡΑΞΗΣ_ΠΕΛΑΤΗ the print filters are cleared; for any other type, the
            // list's current filters are kept.
            SelectedEktiposi = (TiposEggrafou)item.SectionId;
            if (TyposEgrafouId == TiposEggrafou.ΕΠΙΤΑΓΗ_ΕΙΣΠΡΑΞΗΣ_ΠΕΛΑΤΗ)
            {
                PrintFilterCriteria = null;
            }
            else
            {
                PrintFilterCriteria = ListViewer.FilterCriteria;
            }
            
            IsPrintingModalOpen = true;
            StateHasChanged();
        }
    }

}
