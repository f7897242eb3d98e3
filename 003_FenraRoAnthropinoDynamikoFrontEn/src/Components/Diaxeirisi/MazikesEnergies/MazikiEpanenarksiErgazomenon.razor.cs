/*
 * A Blazor page for a bulk action on a set of employees. The user picks employees, may set one
 * shared request or a per-employee request, and submits everything through
 * MazikesEnergiesHttpService. All handlers share RequestDto, SelectedErgazomenoi and Errors. Each
 * handler re-renders explicitly, and the selection handlers also rebind the grid. After a submit
 * with errors, only the failed employees stay in every list, so they can be corrected and sent
 * again.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies;

[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEpanenarksiErgazomenon")]
public partial class MazikiEpanenarksiErgazomenon : ComponentBase
{
    /// <summary>
    /// Every Rebind call uses the null-conditional operator, so handlers still work while this
    /// field is null.
    /// </summary>
    public TelerikGrid<ErgazomenosProsopikoListDto> Grid;

    [Inject]
    public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }
    [Inject]
    public IToaster Toaster { get; set; }

    /// <summary>
    /// All lists start empty, so the handlers can call FirstOrDefault, Add and Remove without null
    /// checks; ErgazomenoiGiaEpanenarksi is rebuilt from SelectedErgazomenoi on each submit.
    /// </summary>
    public MazikiEpanenarksiErgazomenonRequestDto RequestDto { get; set; } = new MazikiEpanenarksiErgazomenonRequestDto
    {
        ErgazomenoiGiaEpanenarksi = new List<int>(),
        GenericEpanenarksiRequest = new EpanenarksiErgazomenouRequestDto(),
        ErgazomenoiRequest = new List<EpanenarksiErgazomenouRequestDto>()
    };

    public List<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();

    /// <summary>
    /// Stays null until a selection change, a removal or a failed submit assigns it.
    /// </summary>
    public List<MazikiEnergeiaErrorDto> Errors { get; set; }

    public bool IsErgazomenoiModalOpen { get; set; }

    /// <summary>
    /// Non-null only while one employee's request is being edited: OpendEditErgazomenou sets it and
    /// OnErgazomenosEpananenarksiRequestChange clears it.
    /// </summary>
    public EpanenarksiErgazomenouRequestDto EditErgazomenosRequestDto { get; set; }

    protected override void OnInitialized()
    {
        StateHasChanged();
    }

    private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> ergazomenoiList)
    {
        SelectedErgazomenoi = ergazomenoiList;
        Errors = new List<MazikiEnergeiaErrorDto>();
        IsErgazomenoiModalOpen = false;
        StateHasChanged();
    }

    private void OpendEditErgazomenou(int ergId)
    {
        // Reuses the stored request for this id, so editing starts from the values saved earlier;
        // a new DTO is only added to the list once it is saved.
        var foundReq = RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId);
        if (foundReq == null)
        {
            foundReq = new EpanenarksiErgazomenouRequestDto();
            foundReq.ErgazomenosId = ergId;
        }
        EditErgazomenosRequestDto = foundReq;
        StateHasChanged();
    }


    private void OnErgazomenosEpananenarksiRequestChange(EpanenarksiErgazomenouRequestDto req)
    {
        // Replacing before adding keeps at most one entry per ErgazomenosId; saving id 5 twice
        // leaves only the later request.
        var foundReq = RequestDto.ErgazomenoiRequest.FirstOrDefault(x => x.ErgazomenosId == req.ErgazomenosId);
        if (foundReq != null)
        {
            RequestDto.ErgazomenoiRequest.Remove(foundReq);
        }
        RequestDto.ErgazomenoiRequest.Add(req);
        EditErgazomenosRequestDto = null;
        
        StateHasChanged();
    }

    private void OnGenericEpanenarksiRequestChange(EpanenarksiErgazomenouRequestDto req)
    {
        RequestDto.GenericEpanenarksiRequest = req;
        StateHasChanged();
    }

    private void RemoveErgazomeno(int ergId)
    {
        Errors = new List<MazikiEnergeiaErrorDto>();
        // When no employee matches, FirstOrDefault yields null and List.Remove(null) returns
        // false, so nothing changes.
        SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));

        RequestDto.ErgazomenoiRequest.Remove(RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId));
        Grid?.Rebind();
        StateHasChanged();
    }

    private void RemoveAllErgazomenous()
    {
        // GenericEpanenarksiRequest is not reset here, so the shared values survive a cleared
        // selection.
        Errors = new List<MazikiEnergeiaErrorDto>();
        SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
        RequestDto.ErgazomenoiGiaEpanenarksi = new List<int>();
        RequestDto.ErgazomenoiRequest = new List<EpanenarksiErgazomenouRequestDto>();
        Grid?.Rebind();
        StateHasChanged();
    }

    private async Task OnActionClicked()
    {
        // Example: with employees 1, 2 and 3 selected and errors returned only for 2, every list
        // below shrinks to id 2.
        RequestDto.ErgazomenoiGiaEpanenarksi = SelectedErgazomenoi.Select(se => se.Id).ToList();

        var responseErrors = await MazikesEnergiesHttpService.MazikiEpanenarksiErgazomenon(RequestDto);
        if (responseErrors != null && responseErrors.Any())
        {
            Errors = responseErrors;
            // Only failed employees stay in the request, so a resubmit targets just them.
            // SelectedErgazomenoi is narrowed the same way, since it is used again at the next
            // submit, so the grid lists only the failed employees.
            RequestDto.ErgazomenoiGiaEpanenarksi = RequestDto.ErgazomenoiGiaEpanenarksi.Where(e => Errors.Any(err => err.ErgazomenosId == e)).ToList();
            SelectedErgazomenoi = SelectedErgazomenoi.Where(se => Errors.Any(err => err.ErgazomenosId == se.Id)).ToList();
            Grid?.Rebind();
            // Per-employee requests for employees that succeeded are dropped as well, so they are
            // not sent a second time.
            RequestDto.ErgazomenoiRequest = RequestDto.ErgazomenoiRequest.Where(e => Errors.Any(err => err.ErgazomenosId == e.ErgazomenosId)).ToList();
        }
        else if (responseErrors != null)
        {
            // A non-null empty error list counts as success. A null response skips both branches
            // and leaves all state unchanged apart from the re-render below.
            RemoveAllErgazomenous();
            Toaster.Success("Η ενέργεια ολοκληρώθηκε με επιτυχία");
        }
        StateHasChanged();
    }
}
