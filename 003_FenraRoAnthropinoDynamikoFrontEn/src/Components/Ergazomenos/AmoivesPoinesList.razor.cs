/*
 * Lists AmoiviPoiniDto rows for one ErgazomenosId in a Telerik grid built on BaseList. LoadSubset
 * fills Subset from AmoivesPoinesHttpService using SubsetRequest. Each grid command handler casts
 * args.Item, awaits the service call, then calls ReloadGridData.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;

[Layout(typeof(LayoutChooser))]  // Override the main Layout
public partial class AmoivesPoinesList : BaseList<AmoiviPoiniDto>
{
    [Parameter]
    public List<ErgazomenosEggrafoListDto>? Eggrafa { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

    [Parameter] public int ErgazomenosId { get; set; }

    [Inject] public AmoivesPoinesHttpService AmoivesPoinesHttpService { get; set; }


    protected override void OnInitialized()
    {
        // The id goes into the filter as a string, so ErgazomenosId 42 becomes ("ErgazomenosId",
        // "42"), and an unset parameter gives "0".
        InitialFilters.Add(new("ErgazomenosId", ErgazomenosId.ToString()));
    }

    public override async Task LoadSubset()
    {
        Subset = await AmoivesPoinesHttpService.GetFullSubset(SubsetRequest);
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        var item = (AmoiviPoiniDto)args.Item;
        await AmoivesPoinesHttpService.Update(item);
        // The grid is reloaded only after Update returns, so if the call throws, no reload
        // happens.
        ReloadGridData();
    }

    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var item = (AmoiviPoiniDto)args.Item;
        await AmoivesPoinesHttpService.Delete(item.Id);
        ReloadGridData();
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = (AmoiviPoiniDto)args.Item;
        // The component's ErgazomenosId overwrites any value already on the new item, so every
        // created row carries this id.
        item.ErgazomenosId = ErgazomenosId;
        await AmoivesPoinesHttpService.Create(item);
        ReloadGridData();
    }
}
