/*
 * Backs a form for one record of ErgazomenosApochorisiDto: it loads an existing record or starts a
 * new one, then saves, deletes or hands it back to the parent. On init, a positive ApochorisiId
 * fetches the record, and any other value builds a new one bound to ErgazomenosId. The attached
 * document list is fetched only when the parent passed none. After saving, the returned id drives
 * a reload of that list. IsLoading is set around each server call.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi;

[Authorize]
[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public partial class ApochorisiDetail
{
    [Inject] public ErgazomenosApochorisiHttpService ErgazomenosApochorisiHttpService { get; set; } = null!;

    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
    
    [Inject] public NavigationManager NavigationManager { get; set; } = null!;

    [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; } = null!;
    
    [Parameter]
    public int? ApochorisiId { get; set; }

    [Parameter] public int ErgazomenosId { get; set; }
    
    /// <summary>
    /// When the parent supplies this list, initialization skips fetching it. After each save it is
    /// replaced if the saved record has a positive id.
    /// </summary>
    [Parameter]
    public List<ErgazomenosEggrafoListDto>? EggrafaApochorisis { get; set; }

    [Parameter]
    public EventCallback OnItemDeleted { get; set; }

    [Parameter]
    public EventCallback<ErgazomenosApochorisiDto> OnCompleted { get; set; }


    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    

    public ErgazomenosApochorisiDto Model { get; set; } = null!;

    public bool IsLoading { get; set; }
    
    public bool IsDeleteDialogOpen { get; set; }

    public List<Pair<int, string>> TropoiApochorisisPairs { get; set; } = new();
    
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        StateHasChanged();
        // A null, zero or negative id all mean a new record, because the `is > 0` pattern is false
        // on null.
        if (ApochorisiId is > 0)
        {
            Model = await ErgazomenosApochorisiHttpService.GetById(ApochorisiId.Value);
        }
        else
        {
            Model = new ErgazomenosApochorisiDto { ErgazomenosId = ErgazomenosId };
        }
        if (EggrafaApochorisis is null)
        {
            await _LoadEggrafaApochorisis();
        }

        TropoiApochorisisPairs = await PairsHttpService.GetTropousApochorisis();
        IsLoading = false;
        StateHasChanged();
    }

    public async Task OnSaveClicked()
    {
        IsLoading = true;
        StateHasChanged();
        // A positive Id means the record already exists. The returned DTO replaces Model, so a
        // newly created record picks up its server-side Id here.
        Model = Model.Id > 0
            ? await ErgazomenosApochorisiHttpService.Update(Model)
            : await ErgazomenosApochorisiHttpService.Create(Model);
        // Copying the saved Id lets the reload below filter by it. Without this, a just-created
        // record would keep a null id and load no documents.
        ApochorisiId = Model.Id;
        await _LoadEggrafaApochorisis();
        IsLoading = false;
    }

    private async Task OnCompletedButtonClicked()
    {
        // The current Model is passed as it stands, including any edits that were never saved.
        await OnCompleted.InvokeAsync(Model);
    }

    public async Task OnDeleteClicked()
    {
        IsLoading = true;
        await ErgazomenosApochorisiHttpService.Delete(Model.Id);
        IsLoading = false;
        // The parent is notified only after the Delete call has finished.
        await OnItemDeleted.InvokeAsync();
    }

    private async Task _LoadEggrafaApochorisis()
    {
        // Without a positive id no filter could match this record, so the existing list is left
        // untouched.
        if (ApochorisiId is >0)
        {
            // Only the first page of up to 100 documents is fetched, ordered by CreationTime.
            var req = new SubsetRequest { StartIndex = 0, Length = 100 };
            req.Sorts = new List<PropertySort>()
            {
                new(nameof(ErgazomenosEggrafoListDto.CreationTime), true)
            };
            req.Filters = new List<PropertyFilter>();
            // Together the three filters keep only this employee's documents whose domain type is
            // Apochorisi and whose domain type id equals this record's id. Filter values are
            // passed as strings.
            req.Filters.Add(new PropertyFilter(nameof(ErgazomenosEggrafoListDto.ErgazomenosId), $"{ErgazomenosId}"));
            req.Filters.Add(new PropertyFilter(nameof(ErgazomenosEggrafoListDto.DmsDomainType), ProsopikoDmsDomainTypes.Apochorisi.Name));
            req.Filters.Add(new PropertyFilter(nameof(ErgazomenosEggrafoListDto.DmsDomainTypeId), $"{ApochorisiId.Value}"));

            var result = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(req);

            // A null result or null Data produces an empty list rather than null.
            EggrafaApochorisis = result?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>();
        }
    }
}
