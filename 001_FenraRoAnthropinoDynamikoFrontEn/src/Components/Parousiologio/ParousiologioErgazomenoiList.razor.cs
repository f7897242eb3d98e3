/*
 * Blazor list component that shows one grouped row per employee for a single attendance register
 * and lets the user lock, unlock and page through each employee's detail. It works through the
 * injected ParousiologioStateService, which holds the register id, selected employee, check date
 * and current edit model, and exposes the HTTP service used for every server call. OnInitialized
 * turns that state into the grid's initial filters, LoadSubset fetches each page, and each lock or
 * unlock action calls the state service and then rebinds the grid. Previous and next navigation
 * depends on FillErgazomenosParousiologioPrevNextEditModel running first, because it creates
 * SubsetRequestIndexEggrafon.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public partial class ParousiologioErgazomenoiList : BaseList<GroupedKatastasiParousiologiouErgazomenonDto>
    {
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
        public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
        /// <summary>
        /// Reference to the detail child component, re-initialised after each previous or next
        /// step; it may be null when the detail is not rendered.
        /// </summary>
        public GroupedKatastasiParousiologiouErgazomenosDetail GroupedKatastasiParousiologiouErgazomenosDetailComp;
        [Parameter] public ParousiologioStateService ParousiologioStateService { get; set; }
        private PreviousNextInfoResponse PreviousNextInfo { get; set; }
        /// <summary>
        /// Position of the edited row within the whole filtered result. It stays null until
        /// FillErgazomenosParousiologioPrevNextEditModel sets it.
        /// </summary>
        public SubsetRequestIndex SubsetRequestIndexEggrafon { get; set; }
        public bool IsPreviousNextLoading { get; set; } = false;
        private bool IsKleidomaParousiologionModalOpen { get; set; } = false;


        protected override void OnInitialized()
        {
            base.OnInitialized();
            AutoFitFlag = true;
            // A register id of 0 adds no register filter, so the grid is then not narrowed to one
            // register.
            if (ParousiologioStateService.ParousiologioId != 0)
            {
                InitialFilters.Add(new PropertyFilter("KatastasiParousiologiouId",
                    ParousiologioStateService.ParousiologioId.ToString()));
            }

            if (ParousiologioStateService.SelectedErgazomenosId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("ErgazomenosId",
                    ParousiologioStateService.SelectedErgazomenosId.ToString()));
            }

            // The check date filter is always added, sent as day/month/year text.
            InitialFilters.Add(new PropertyFilter("ImerominiaElegxou", ParousiologioStateService.ImerominiaParousiologiou.ToString("dd/MM/yyyy")));
        }

        public override async Task LoadSubset()
        {
            Subset = await ParousiologioStateService.ParousiologioHttpService.GetSubsetParousiologioErgazomenoi(SubsetRequest);
        }
        /// <summary>
        /// Locks one employee's status, then rebinds so the grid shows the new lock state.
        /// </summary>
        private async Task KleidomaKatastasisErgazomenou(int ergazomenosId)
        {
            await ParousiologioStateService.KleidomaErgazomenosParousiologio(ergazomenosId);
            Grid.Rebind();
        }
        private async Task KleidomaErgazomenoiParousiologio()
        {
            // Passes 0 instead of an employee id; this bulk path also closes the lock modal
            // afterwards.
            await ParousiologioStateService.KleidomaErgazomenosParousiologio(0);
            Grid.Rebind();
            IsKleidomaParousiologionModalOpen = false;
        }
        private async Task KsekleidomaKatastasisErgazomenou(int ergazomenosId)
        {
            await ParousiologioStateService.KsekleidomaKatastasisErgazomenou(ergazomenosId);
            Grid.Rebind();
        }
        private async Task OnGroupedKatastasiParousiologiouErgazomenosDetailChanged(bool isDiagrafi = false)
        {
            // Refreshing the detail needs an employee already selected in the state service;
            // otherwise this throws instead of reloading.
            if (!ParousiologioStateService.SelectedErgazomenosId.HasValue)
            {
                throw new Exception("Δεν υπάρχει επιλεγμένος Εργαζόμενος");
            }

            await ParousiologioStateService.FillErgazomenosParousiologioEditModel(ParousiologioStateService.SelectedErgazomenosId.Value, isDiagrafi);
            Grid.Rebind();
        }

        public async Task FillErgazomenosParousiologioPrevNextEditModel(int ergazomenosId)
        {
            await ParousiologioStateService.FillErgazomenosParousiologioEditModel(ergazomenosId);
            // Copies the current subset request so the server can locate neighbours within the
            // same filters and paging.
            SubsetRequestIndexEggrafon = new SubsetRequestIndex(SubsetRequest);
            var editedErgazomenos = Subset.Data.FirstOrDefault(x => x.Ergazomenos.ErgazomenosId.Equals(ergazomenosId));
            // The index is relative to the current page only. If the employee is not on that page,
            // FirstOrDefault yields null and IndexOf returns -1.
            SubsetRequestIndexEggrafon.ViewingIndex = Subset.Data.ToList().IndexOf(editedErgazomenos);
            SubsetRequestIndexEggrafon.TotalLength = Subset.FilteredLength;
            PreviousNextInfo = await ParousiologioStateService.ParousiologioHttpService.GetPreviousNextInfoParousiologiaErgazomenoi(SubsetRequestIndexEggrafon);
        }

        private async Task OnPreviousNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, -1);
        }

        private async Task OnNextNavigate(PreviousNextInfoResult arg)
        {
            await OnNavigationChanged(arg, 1);
        }

        /// <summary>
        /// Moves the detail by step, where -1 is previous and 1 is next. The loading flag stays
        /// true until the server has returned the new previous and next info.
        /// </summary>
        private async Task OnNavigationChanged(PreviousNextInfoResult arg, int step)
        {
            IsPreviousNextLoading = true;

            // The index may need to cross a page boundary for the current page size before
            // neighbours are requested.
            SubsetRequestIndexEggrafon.CheckSubsetRequestForPageChange(SubsetRequestIndexEggrafon.ViewingIndex, step, SelectedPageSize);

            // The employee id is the second dash-separated part of the identifier, for example
            // "E-42" gives 42. If that part is not an integer, the edit model is left unchanged
            // but the previous and next info is still refreshed.
            if (int.TryParse(arg.Identifier.Split("-")[1], out var idLoaded))
            {
                ParousiologioStateService.EditParousiologioErgazomenosModel = await ParousiologioStateService.ParousiologioHttpService.GetGroupedParousiologioErgazomenos(ParousiologioStateService.ParousiologioId, idLoaded);

                if (GroupedKatastasiParousiologiouErgazomenosDetailComp is not null)
                {
                    // The detail component reloads its own view from the newly set edit model.
                    await GroupedKatastasiParousiologiouErgazomenosDetailComp.OnInitializedPublic();
                }
            }

            PreviousNextInfo = await ParousiologioStateService.ParousiologioHttpService.GetPreviousNextInfoParousiologiaErgazomenoi(SubsetRequestIndexEggrafon);
            IsPreviousNextLoading = false;
            // Explicit re-render, because the values were changed after awaited calls inside a
            // navigation callback.
            StateHasChanged();
        }
    }
}
