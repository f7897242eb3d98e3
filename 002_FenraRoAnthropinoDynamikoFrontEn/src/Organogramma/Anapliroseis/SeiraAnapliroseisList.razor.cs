/*
 * Manages a Blazor grid of SeiraAnaplirosisDto rows for one ThesiId, loaded through
 * AnaplirosiHttpService, where rows can be added, edited, deleted and reordered. On initialization
 * it adds the ThesiId filter and loads candidate TopothetisiDto records, with the "isActive" and
 * "syndesiMeOrganogramma" filters set to True and ActiveTopothetisi left out. SaveDto is shared
 * state: the edit modal and the create path fill it, and OnSaveClicked sends it. After every
 * change the grid data is reloaded, and saves also raise SaveCompleted.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis;

public partial class SeiraAnapliroseisList : BaseList<SeiraAnaplirosisDto>
{
    [Parameter] public string? GridLabel { get; set; } = "Αυτόματες Αναπληρώσεις";
    public SeiraAnaplirosisDto SaveDto { get; set; } = new();

    [Inject] public AnaplirosiHttpService AnaplirosiHttpService { get; set; } = null!;
    [Inject] public TopothetisiHttpService TopothetisiHttpService { get; set; } = null!;
    [Inject] public BlazorAppOptions BlazorAppOptions { get; set; } = null!;


    [Parameter] public int ThesiId { get; set; }
    [Parameter] public TopothetisiDto? ActiveTopothetisi { get; set; }
    [Parameter] public EventCallback<SeiraAnaplirosisDto> SaveCompleted { get; set; }

    public bool ΙsEditModalOpen { get; set; }
    public int? IdToDelete { get; set; }
    public string? ModalTitle { get; set; }

    public Subset<TopothetisiDto>? TopothetiseisSubset { get; set; }
    public SubsetRequest? SubsetRequestTopothetisi { get; set; }

    /// <summary>
    /// True only when a replacement is selected (nonzero) and no loaded row already uses it. A null
    /// Subset or Data makes the comparison with true fail, so adding stays disabled.
    /// </summary>
    public bool IsAddEnabled => SaveDto?.AnaplirotiTopothetisiId != 0 &&
                                Subset?.Data?.All(t => t.AnaplirotiTopothetisiId != SaveDto.AnaplirotiTopothetisiId) ==
                                true;

    protected override async Task OnInitializedAsync()
    {
        InitialFilters.Add(new PropertyFilter("AnapliromeniThesiId", ThesiId.ToString()));
        await _createErgazomenoiList();
    }


    public override async Task LoadSubset()
    {
        Subset = await AnaplirosiHttpService.GetSeiresAnaplirosisSubset(SubsetRequest);
    }

    private async Task OnSaveClicked()
    {
        // An Id above zero marks an existing row, which is updated; otherwise it is created. The
        // returned DTO replaces SaveDto, so SaveCompleted receives the server's version.
        SaveDto = SaveDto.Id > 0
            ? await AnaplirosiHttpService.UpdateSeiraAnaplirosis(SaveDto)
            : await AnaplirosiHttpService.CreateSeiraAnaplirosis(SaveDto);

        ReloadGridData();
        if (SaveCompleted.HasDelegate) await SaveCompleted.InvokeAsync(SaveDto);
    }

    private async Task Delete()
    {
        // With no pending id the service call is skipped, but the id is still cleared and the grid
        // reloaded.
        if (IdToDelete != null) await AnaplirosiHttpService.DeleteSeiraAnaplirosis(IdToDelete.Value);
        IdToDelete = null;
        ReloadGridData();
    }

    private void OpenEditModal(SeiraAnaplirosisDto seiraAnaplirosisDto)
    {
        SaveDto = seiraAnaplirosisDto;
        ModalTitle = seiraAnaplirosisDto.Id > 0
            ? "Επεξεργασία Σειράς Αναπλήρωσης"
            : "Προσθήκη Σειράς Αναπλήρωσης";
        ΙsEditModalOpen = true;
    }

    private async Task _createErgazomenoiList()
    {
        // A start of 0 with length 9999 fetches all candidates in one request.
        SubsetRequestTopothetisi = new SubsetRequest { StartIndex = 0, Length = 9999 };
        FilterHelper.SetFilter(SubsetRequestTopothetisi, "isActive", "True");
        FilterHelper.SetFilter(SubsetRequestTopothetisi, "syndesiMeOrganogramma", "True");
        TopothetiseisSubset = await TopothetisiHttpService.GetFullSubset(SubsetRequestTopothetisi);
        if (ActiveTopothetisi != null)
        {
            // Drops ActiveTopothetisi from the candidates so it cannot be chosen.
            TopothetiseisSubset.Data =
                TopothetiseisSubset.Data.Where(t => t.Id != ActiveTopothetisi.Id).ToArray();
        }
    }

    private async Task OnCreateSeiraAnaplirosisClicked()
    {
        // The new DTO keeps the selected replacement. After saving, the selection is reset to 0,
        // so IsAddEnabled stays false until another pick.
        SaveDto = _createAnaplirosiDto();
        await OnSaveClicked();
        SaveDto.AnaplirotiTopothetisiId = 0;
        StateHasChanged();
    }

    public bool IsFirstOnList(SeiraAnaplirosisDto itm)
    {
        var list = Subset?.Data.ToList();
        // A row counts as first when its position in the loaded data is 0.
        return list.IndexOf(itm) == 0;

    }

    public bool IsLastOnList(SeiraAnaplirosisDto itm)
    {
        var list = Subset?.Data.ToList();
        // A row counts as last when its index equals Count - 1; with three rows, that is index 2.
        return list.IndexOf(itm) == list.Count - 1;

    }

    public async Task MoveUp(SeiraAnaplirosisDto itm)
    {
        // IsLoading is raised for the duration of the move request.
        IsLoading = true;
        await AnaplirosiHttpService.MoveUpSeiraAnaplirosis(itm);
        ReloadGridData();
        IsLoading = false;
    }

    public async Task MoveDown(SeiraAnaplirosisDto itm)
    {
        IsLoading = true;
        await AnaplirosiHttpService.MoveDownSeiraAnaplirosis( itm);
        ReloadGridData();
        IsLoading = false;
    }
    public SeiraAnaplirosisDto _createAnaplirosiDto()
    {
        // Seira is one more than the highest existing Seira, or 1 when there are no rows. For
        // example, existing 1, 2 and 3 give 4.
        var SeiraAnaplirosisDto = new SeiraAnaplirosisDto
        {
            AnapliromeniThesiId = ThesiId,
            Seira = (byte)((Subset.Data?.Any() ?? false ? Subset.Data?.Max(s => s.Seira) : 0) + 1)
        };
        // The selected replacement is copied only when one is chosen (positive id).
        if (SaveDto.AnaplirotiTopothetisiId > 0) SeiraAnaplirosisDto.AnaplirotiTopothetisiId = SaveDto.AnaplirotiTopothetisiId;
        return SeiraAnaplirosisDto;
    }
}
