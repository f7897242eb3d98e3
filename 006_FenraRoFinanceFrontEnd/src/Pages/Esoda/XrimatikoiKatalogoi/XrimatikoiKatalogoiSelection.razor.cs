/*
 * Lets the user pick entries from an embedded XrimatikoiKatalogoiList, sends them to
 * XrimatikiKatalogoiHttpService, and hands the result to the parent through
 * OnAddXrimatikousKatalogous. On first parameter set, the Show flags are turned into a predefined
 * IsBebaiomeno filter. A successful reply with ProvlimatikaAfm opens a dialog and waits for it to
 * close. A failed reply shows a warning instead. The Response field carries the reply from
 * selection to dialog close.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Core.Statics;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi;

public partial class XrimatikoiKatalogoiSelection
{
    [Parameter]
    public EventCallback<XrimatikosKatalogosSelectionResponseDto> OnAddXrimatikousKatalogous {  get; set; }

    [Parameter]
    public bool ShowOfeilesFilters {  get; set; } = true;

    [Parameter]
    public bool ShowVeveiomenoi { get; set; } = true;

    [Parameter]
    public bool ShowMhVeveiomenoi { get; set; }

    [Inject]
    private IToaster Toaster { get; set; }

    [Inject]
    private XrimatikiKatalogoiHttpService XrimatikiKatalogoiHttpService { get; set; }

    private TelerikGrid<XrimatikosKatalogosSelectionErrorDto>? Grid { get; set; }
    private bool VisibleDialog { get; set; } = false;

    private XrimatikoiKatalogoiList XKL { get; set; }

    public XrimatikoiKatalogoiSelection() { }

    XrimatikosKatalogosSelectionRequestDto Request = new();

    XrimatikosKatalogosSelectionResponseDto Response = new();

    private List<FilterCriteriaDto> PreDefinedFilterCriteria { get; set; }
    private bool InitialisedFilters { get; set; } = false;

    private async Task OnSelectOfeiletes()
    {

        var selectedItems = XKL.ListViewer.SelectedItems;

        Request.XrimatikoiKatalogoi = selectedItems.ToList();
        Response = await XrimatikiKatalogoiHttpService.GetFilteredXrimatikousKatalogousSelection(Request);
        // SelectedXkids is filled locally after the call, even when the status is not Success, and
        // Distinct drops repeated ids.
        Response.SelectedXkids = selectedItems.Select(x => x.Id).Distinct().ToList();

        if (Response.StatusCode == MethodStatusCode.Success)
        {
            // With any ProvlimatikaAfm, the callback is held back until CloseAfterProvlimatikaAfm
            // runs after the user closes the dialog.
            if (Response.ProvlimatikaAfm.Count() > 0)
            {
                VisibleDialog = true;
            }
            else
            {
                await OnAddXrimatikousKatalogous.InvokeAsync(Response);
            }
        }
        else
        {
            Toaster.Warning(Response.Message);
        }

        StateHasChanged();
    }

    protected override void OnParametersSet()
    {
        // The flag makes the filter build only once, so later changes to the Show parameters do
        // not rebuild it.
        if (!InitialisedFilters)
        {
            SetPredifinedFilters();
            InitialisedFilters = true;
        }
    }

    private void SetPredifinedFilters()
    {
        PreDefinedFilterCriteria = new();
 
        // A filter is added only when exactly one flag is true. With the defaults (ShowVeveiomenoi
        // true, ShowMhVeveiomenoi false) it filters on "true". With both flags equal, no filter is
        // added.
        if (!ShowMhVeveiomenoi && ShowVeveiomenoi)
        {
            PreDefinedFilterCriteria.Add(
                new FilterCriteriaDto()
                {
                    Name = "IsBebaiomeno",
                    Label = "Βεβαιωμένο",
                    Type = "bool",
                    IsSelected = true,
                    Value = "true",
                });
        }
        if (ShowMhVeveiomenoi && !ShowVeveiomenoi)
        {
            PreDefinedFilterCriteria.Add(
                new FilterCriteriaDto()
                {
                    Name = "IsBebaiomeno",
                    Label = "Βεβαιωμένο",
                    Type = "bool",
                    IsSelected = true,
                    Value = "false",
                });
        }
    }
    /// <summary>
    /// Passes on the Response kept from the latest OnSelectOfeiletes call.
    /// </summary>
    private async Task CloseAfterProvlimatikaAfm()
    {
        VisibleDialog = false;
        await OnAddXrimatikousKatalogous.InvokeAsync(Response);
    }
}
