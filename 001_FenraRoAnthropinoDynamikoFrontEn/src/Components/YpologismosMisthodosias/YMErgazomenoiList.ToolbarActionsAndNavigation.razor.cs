/*
 * Handlers for the toolbar and record navigation of a payroll-calculation employee list. Deletion
 * hands the selected employee ids to a parent callback, then clears the selection and reloads the
 * grid. Previous/next navigation moves the index request one record, selects the record from its
 * identifier and refreshes the child detail component. Disposal leaves the email-progress SignalR
 * group and detaches the progress handler.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
    {
        private async Task OnDeleteSelectedErgazomenoiClicked()
        {
            // The ids are copied before the callback runs. The selection is cleared only when it
            // is a List<T>, and only afterwards, so the reload shows no stale checked rows.
            var ids = SelectedErgazomenoi.Select(x => x.ErgazomenosId).ToList();
            await YpologismoMisthodosiasErgazomenosCustomDelete.InvokeAsync(ids);
            (SelectedErgazomenoi as List<T>)?.Clear();
            ReloadGridData();
        }

        private async Task OnExportExcelEapErgazomenoiClicked()
        {
            IsExportingExcelEap = true;
            var ro = SubsetRequest.Clone(Subset.TotalLength);
            await YpologismosMisthodosiasHttpService.DownloadEapErgazomenoiToExcel(ro);
            IsExportingExcelEap = false;
        }

        private async Task OnPreviousNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, -1);
        }

        private async Task OnNextNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, 1);
        }

        private async Task OnNavigationChanged(PreviousNextInfoResult arg, int step)
        {
            IsPreviousNextLoading = true;
            // Step is -1 or +1, so the index request may move to a neighbouring page of
            // SelectedPageSize before the previous/next info is fetched.
            SubsetRequestIndexEggrafon.CheckSubsetRequestForPageChange(SubsetRequestIndexEggrafon.ViewingIndex, step, SelectedPageSize);
            // The identifier is read as "calculationId-employeeId". For example, "12-345" selects
            // calculation 12 and employee 345. If either part is not an integer, the selection
            // stays unchanged but the navigation info is still refreshed.
            var identifiers = arg.Identifier.Split("-");
            if (int.TryParse(identifiers[0], out int ympid) &&
                  int.TryParse(identifiers[1], out int ergazomenosid))
            {
                SelectedYpologismosMisthodosiasId = ympid;
                SelectedErgazomenosId = ergazomenosid;
                if(YMErgazomenosComp is not null)
                {
                    await YMErgazomenosComp.OnInitializedPublic();
                }
            }

            PreviousNextInfo = await YpologismosMisthodosiasHttpService.GetPreviousNextInfoYpologismosMisthodosiasErgazomenos(SubsetRequestIndexEggrafon);
            IsPreviousNextLoading = false;
            StateHasChanged();
        }

        public async ValueTask DisposeAsync()
        {
            await MisthodosiaSignalrService.LeaveGroupAsync($"pub_sendEmailPliromis_ym_{YpologismosMisthodosiasId}");
            // Unsubscribing here stops progress events from reaching this component after it is
            // disposed.
            MisthodosiaSignalrService.OnMazikiApostoliEmailsApodeixisPliromisProgressed -= OnSendEmailsProgressed;
        }

    }
}
