/*
 * Shows an employee's family-status records as a collapsible paged list and adds new records. The
 * status choices are loaded once at initialization, and each added record goes into both the
 * underlying list and the view-model list before the parent is told.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Oikogeneia;

[Layout(typeof(LayoutChooser))]
public partial class OikogeneiakesKatastaseisList : CollapsablePagedList<ErgazomenosOikogeneiakiKatastasiDto, CollapsableViewModel<ErgazomenosOikogeneiakiKatastasiDto>>
{
    public List<Utilities.Pair<OikogeneiakiKatastasi, string>> OikogeneiakesKatastaseis { get; set; }

    protected override void OnInitialized()
    {
        // Pairs each family-status enum value with its description, for use as the list of
        // choices.
        OikogeneiakesKatastaseis = EnumHelper.GetDescriptionsListEnum<OikogeneiakiKatastasi>();
        StateHasChanged();
    }

    private async Task OnAddOikogeneiakiKatastasiHandler()
    { 
        var newOikogeneiakisKatastasiErgazomenouDto = new ErgazomenosOikogeneiakiKatastasiDto
        {
            Id = NewDtoId,
            ErgazomenosId = ErgazomenosId.Value,
            Apo = DateTime.Now
        };
       
        
        // The new record is added to both InitialList and CollapsableVM, not collapsed, so it is
        // shown expanded.
        InitialList.Add(newOikogeneiakisKatastasiErgazomenouDto);
        CollapsableVM.Add(
            new CollapsableViewModel<ErgazomenosOikogeneiakiKatastasiDto>()
            {
                IsCollapsed = false, Model = newOikogeneiakisKatastasiErgazomenouDto
            });
        // Decremented after each add so the next new record gets a different Id.
        NewDtoId--;
        // The new row was appended at the end, so the list is re-sorted by Id.
        CollapsableVM = CollapsableVM.OrderBy(cge => cge.Model.Id).ToList();
        // Passes true to the parent to signal that the entity state changed.
        await OnEntityStateChanged.InvokeAsync(true);
    }
}
