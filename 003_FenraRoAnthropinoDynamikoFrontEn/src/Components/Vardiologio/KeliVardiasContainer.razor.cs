/*
 * Blazor code-behind for one shift cell that works out which pre-selected employees can still join
 * the shift and asks the parent, through callbacks, to add or remove them. An employee is offered
 * only if they are not blocked, are not already in the shift, and, when a daily cap and a
 * per-employee hours map are both supplied, would stay within that cap. The parent owns the lists,
 * so this component never edits them itself.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

[Layout(typeof(LayoutChooser))]
public partial class KeliVardiasContainer
{
    #region Parameters

    [Parameter]
    public KeliVardiasVm KeliVardiasVm { get; set; }

    [Parameter]
    public HashSet<int> BlockedErgazomenosIds { get; set; } = [];

    [Parameter]
    public Dictionary<int, decimal> OresImerasAnaErgazomenoDictionary { get; set; }

    [Parameter]
    public decimal? MaxOresErgasiasImerisios { get; set; } = null;

    [Parameter]
    public EventCallback<List<ErgazomenosForVardiesDto>> OnAddErgazomenoi { get; set; }

    [Parameter]
    public EventCallback<ErgazomenosForVardiesDto> OnRemoveErgazomenos { get; set; }

    [Parameter]
    public List<ErgazomenosForVardiesDto> SelectedErgazomenoi { get; set; } = [];

    #endregion

    public bool IsRemoveAllModalOpen { get; set; }

    /// <summary>
    /// Recomputed on every read, so it always reflects the current parameters.
    /// </summary>
    public List<ErgazomenosForVardiesDto> AvailableErgazomenoiForSelection => GetAvailableErgazomenoiForSelection();

    public List<ErgazomenosForVardiesDto> GetAvailableErgazomenoiForSelection()
    {
        if (SelectedErgazomenoi == null)
            return [];

        var availableList = SelectedErgazomenoi
            .Where(x => !BlockedErgazomenosIds.Any(y => y == x.Id) &&
                        !KeliVardiasVm.Dto.Ergazomenoi.Any(y => y.Id == x.Id)).ToList();

        // Shift length in hours, e.g. Apo 08:00 and Eos 14:00 give 6.
        var diarkeiaVardias = (decimal)(KeliVardiasVm.Dto.Eos - KeliVardiasVm.Dto.Apo).TotalHours;

        // The hours cap is applied only when both the cap and the hours map are supplied.
        if (MaxOresErgasiasImerisios.HasValue && OresImerasAnaErgazomenoDictionary is not null)
        {
            availableList = availableList.Where(e => YpoloipetaiXronosGiaTinImera(e, diarkeiaVardias)).ToList();
        }

        return availableList;
    }

    private bool YpoloipetaiXronosGiaTinImera(ErgazomenosForVardiesDto ergazomenosToCheck, decimal diarkeiaVardias)
    {
        if (!MaxOresErgasiasImerisios.HasValue)
        {
            return true;
        }

        if (OresImerasAnaErgazomenoDictionary.TryGetValue(ergazomenosToCheck.Id, out var hoursWorked))
        {
            // E.g. 3 hours already worked plus a 6-hour shift is 9, which exceeds a cap of 8, so
            // the employee is excluded.
            return (hoursWorked + diarkeiaVardias) <= MaxOresErgasiasImerisios.Value;
        }


        // Employees with no recorded hours for the day are allowed.
        return true;
    }

    /// <summary>
    /// Only opens the confirmation modal; the removal itself happens in
    /// RemoveAllErgazomenousVardias.
    /// </summary>
    public void OnRemoveAllClicked()
    {
        IsRemoveAllModalOpen = true;
    }

    public async void RemoveAllErgazomenousVardias()
    {
        // Each employee is passed to the parent callback one at a time.
        foreach (var ergazomenos in KeliVardiasVm.Dto.Ergazomenoi)
        {
            await OnRemoveErgazomenos.InvokeAsync(ergazomenos);
        }

        IsRemoveAllModalOpen = false;
    }

    public async Task OnRemoveClicked(int ergazomenosId)
    {
        // Matches by Id among this shift's employees; an unknown id raises no callback.
        var ergazomenosForVardiesDto =
            KeliVardiasVm.Dto.Ergazomenoi.Where(x => x.Id == ergazomenosId).FirstOrDefault();

        if (ergazomenosForVardiesDto is not null)
            await OnRemoveErgazomenos.InvokeAsync(ergazomenosForVardiesDto);
    }

    /// <summary>
    /// Sends every currently available employee in one callback; nothing is raised when the list is
    /// empty or no handler is bound.
    /// </summary>
    public async Task OnAddClicked()
    {
        var availableErgazomenoiAddList = new List<ErgazomenosForVardiesDto>();

        foreach (var ergazomenos in AvailableErgazomenoiForSelection)
        {
            availableErgazomenoiAddList.Add(ergazomenos);
        }

        if (availableErgazomenoiAddList.Any())
        {
            if (OnAddErgazomenoi.HasDelegate)
            {
                await OnAddErgazomenoi.InvokeAsync(availableErgazomenoiAddList);
            }
        }

    }
}
