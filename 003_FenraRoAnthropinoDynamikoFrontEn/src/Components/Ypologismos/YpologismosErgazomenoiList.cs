/*
 * A Blazor list of per-employee calculation rows, built on BaseList, that handles its toolbar
 * actions, opens a calculation modal, steps through rows across grid pages, and handles deletion
 * and Excel export. The mass-decision actions need at least one selected employee and otherwise
 * show a warning toast. Opening either mass modal sets a flag, which OnApofaseisCreationCompleted
 * clears after it reloads the grid and raises OnApofaseisCreated. Row stepping reads the grid
 * state and loads an adjacent page through ReadItems when it passes a page edge. It then hands the
 * row it finds to OpenYpologismosModal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosErgazomenoiList : BaseList<YpologismosProsopikouErgazomenosListDto>
{
    public async Task OnAntistoixisiApofaseonClicked()
    {
        await YpologismosHttpService.UpdateApofaseisYpologismouFromApofaseisErgazomenon(Model.Id);
        // The parent is notified only after the server update has been awaited, so it sees the
        // updated decisions.
        await OnApofaseisCreated.InvokeAsync();
    }

    public void OnMassApofaseisKlimakiouClicked()
    {
        if (!SelectedErgazomenoi.Any())
        {
            _toaster.Warning("Δεν έχουν επιλεγεί Εργαζόμενοι");
            return;
        }

        IsMassCreateApofasiKlimakioModalOpen = true;
        StateHasChanged();
    }

    public void OnMassApofaseisVathmouClicked()
    {
        if (!SelectedErgazomenoi.Any())
        {
            _toaster.Warning("Δεν έχουν επιλεγεί Εργαζόμενοι");
            return;
        }

        IsMassCreateApofasiVathmoModalOpen = true;
        StateHasChanged();
    }

    public void OpenYpologismosModal(YpologismosProsopikouErgazomenosListDto ypologismosProsopikouErgazomenosListDto)
    {
        // A null row, or a row with a null Id, clears the selected id but still opens the modal.
        // SelectedYpologismosProsopikouListDto then keeps whatever value it had before.
        if (ypologismosProsopikouErgazomenosListDto?.Id is { } id)
        {
            SelectedYpologismosProsopikouListDto = new()
            {
                Id = ypologismosProsopikouErgazomenosListDto.YpologismosProsopikouId,
                Perigrafi = ypologismosProsopikouErgazomenosListDto.YpologismosProsopikouPerigrafi,
                ImerominiaYpologismou = ypologismosProsopikouErgazomenosListDto.YpologismosProsopikouImerominia,
                Katastasi = ypologismosProsopikouErgazomenosListDto.YpologismosProsopikouKatastasi,
            };
            SelectedYpologismenosErgazomenosId = id;
        }
        else
        {
            SelectedYpologismenosErgazomenosId = null;
        }

        IsYpologismosModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Only a pace of -1 or 1 can trigger a page change. Example: with page size 20 and the
    /// selected row at index 19, a pace of 1 loads the next page and selects its first row.
    /// </summary>
    public async Task MoveOnNextOrPreviousYpologismosErgazomenou(int pace)
    {
        var currentState = Grid.GetState();

        var index = Subset.Data.ToList()
            .FindIndex(c => c.Id == SelectedYpologismenosErgazomenosId);
        var isFirstEntityOfCurrentPage = index == 0;
        // The edge test uses SelectedPageSize rather than the row count. On a shorter final page,
        // stepping past the last row therefore finds no element, and the modal opens with no
        // selected id.
        var isLastEntityOfCurrentPage = index == SelectedPageSize - 1;

        var moveToPreviousPage = pace == -1
                                 && isFirstEntityOfCurrentPage;
        var moveToNextPage = pace == 1
                             && isLastEntityOfCurrentPage;

        var moveToAnotherPage = moveToPreviousPage || moveToNextPage;

        // Stepping back from the first row of page 1 is refused before any data is loaded.
        if (currentState.Page == 1
            && moveToPreviousPage)
        {
            _toaster.Warning("Δεν υπάρχουν εγγραφές πριν από την επιλεγμένη.", "Μη επιτρεπτή ενέργεια");
            return;
        }

        YpologismosProsopikouErgazomenosListDto selected = null;
        if (moveToAnotherPage)
        {
            var request = new DataSourceRequest
            {
                Sorts = currentState.SortDescriptors.ToList(),
                PageSize = SelectedPageSize,
                Page = Grid.Page,
            };

            if (moveToPreviousPage)
            {
                request.Page -= 1;
            }
            else if (moveToNextPage)
            {
                request.Page += 1;
            }

            // ReadItems replaces Subset, so the lookups below read the newly loaded page rather
            // than the previous one.
            await ReadItems(new GridReadEventArgs(request));

            if (moveToPreviousPage)
            {
                selected = Subset.Data?.LastOrDefault();
            }
            else if (moveToNextPage)
            {
                selected = Subset.Data?.FirstOrDefault();
            }
        }
        else
        {
            selected = Subset.Data?.ElementAtOrDefault(index + pace);
        }

        OpenYpologismosModal(selected);
    }

    private async Task OnApofaseisCreationCompleted()
    {
        ReloadGridData();
        await OnApofaseisCreated.InvokeAsync();

        // Both flags are cleared, so whichever mass modal triggered the completion closes.
        if (IsMassCreateApofasiVathmoModalOpen)
        {
            IsMassCreateApofasiVathmoModalOpen = false;
        }

        if (IsMassCreateApofasiKlimakioModalOpen)
        {
            IsMassCreateApofasiKlimakioModalOpen = false;
        }
    }

    private async Task DeleteYpologismoProsopikouErgazomenos()
    {
        // Nothing happens unless a row has been marked for deletion in IdToDelete.
        if (IdToDelete != null)
        {
            await YpologismosHttpService.DeleteYpologismoProsopikouErgazomenos(IdToDelete.Value);

            // The id is cleared right after the server delete, before the parent is notified and
            // the grid reloads.
            IdToDelete = null;

            await OnDeleteCompleted.InvokeAsync();
            
            ReloadGridData();
        }
    }

    private async Task OnExcelExportClicked()
    {
        IsLoading = true;
        IsExportingExcel = true;

        // The clone is given Subset.TotalLength, so the export request is sized to the full result
        // count rather than the visible page.
        var request = SubsetRequest.Clone(Subset.TotalLength);

        await YpologismosHttpService.DownloadYpologismosProsopikouErgazomenosExcel(request);

        IsExportingExcel = false;
        
        IsLoading = false;
    }
}
