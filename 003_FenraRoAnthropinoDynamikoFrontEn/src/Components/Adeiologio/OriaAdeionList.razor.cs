/*
 * Shows leave-type limit rows in a grid for one year, with filters for leave type, employee,
 * specialty, branch, work relation and contract type, plus create, update, delete and Excel
 * export. All filter state lives in SubsetRequest from the base list. Most filter setters queue
 * OnFilterChanged through InvokeAsync, while the year's date range is written straight into the
 * request. OnInitializedAsync must run before the grid loads: it marks apo/eos as required and
 * seeds InitialFilters from the query string and the ErgazomenosId parameter. It then fills the
 * lookup lists used by the comboboxes. Deleting takes two steps: a click stores IdToDelete, and
 * OnDeleteOrioAdeias then removes that row.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    [Authorize]
    [Route("/Diaxeirisi/OrioAdeias")]
    [Layout(typeof(LayoutChooser))]
    public partial class OriaAdeionList : BaseList<EidosAdeiasOrioDto>
    {
        [Inject]
        public OrioAdeiasHttpService OrioAdeiasHttpService { get; set; }
        [Inject]
        public EidosAdeiasHttpService EidosAdeiasHttpService { get; set; }
        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject]
        private NavigationManager NavManager { get; set; }
        [Inject]
        public PairsHttpService OrganogrammaPairsHttpService { get; set; }

        /// <summary>
        /// When set, the page works for a single employee: it adds the "meEnergoEidosAdeias"
        /// filter, takes priority over the query string employee, and is forced onto every row
        /// created in OnCreateOrioAdeias.
        /// </summary>
        [Parameter] public int? ErgazomenosId { get; set; }

        /// <summary>
        /// For media queries
        /// </summary>
        [CascadingParameter]
        public AppMediaQueriesManager AppMediaQueriesManager { get; set; }

        /// <summary>
        /// Definition for etos combobox
        /// </summary>
        public List<Pair<int, string>> Eti { get; set; }

        /// <summary>
        /// Definition for eidosAdeias combobox
        /// </summary>
        public List<EidosAdeiasDto> EidiAdeias { get; set; }

        /// <summary>
        /// Chooses the source list in OnEnergaEidiAdeiasCheck: true loads only active leave types,
        /// false loads all of them.
        /// </summary>
        public bool IsEnergaEidiAdeias { get; set; } = true;

        /// <summary>
        /// Definition for fylo combobox
        /// </summary>
        public List<Pair<int, string>> Fyla { get; set; }

        public List<Pair<int, string>> ScheseisErgasias { get; set; }
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
        public List<Pair<int, string>> Eidikotites { get; set; }
        public List<Pair<int, string>> Kladoi { get; set; }

        /// <summary>
        /// Employee id read from the "ErgazomenosId" query string, kept only when positive; it is
        /// used only when the ErgazomenosId parameter is null.
        /// </summary>
        public int? PreSelectedErgazomenosFromAitisi { get; set; }

        /// <summary>
        /// A field initializer does not run the SelectedEtos setter, so OnInitializedAsync assigns
        /// SelectedEtos again to fill apo/eos.
        /// </summary>
        private int _selectedEtos = DateTime.Now.Year;

        public int SelectedEtos
        {
            get => _selectedEtos;
            // Derives an inclusive calendar-year range, e.g. 2024 gives apo 2024-01-01 and eos
            // 2024-12-31, the first day of 2025 minus one day. It writes the request directly
            // without OnFilterChanged, so the caller must reload the grid itself, as SetEtosFilter
            // does.
            set
            {
                _selectedEtos = value;
                ApoFilter = new DateTime(_selectedEtos, 1, 1);
                EosFilter = new DateTime(_selectedEtos + 1, 1, 1).AddDays(-1);
            }
        }

        public int? SelectedEidosAdeiasId { get; set; }

        public int? IdToDelete { get; set; }

        /// <summary>
        /// Filter for EidosAdeias
        /// </summary>
        public int? EidosAdeiasIdFilter
        {
            // The getter reads the value back from SubsetRequest. The setter stores nothing itself
            // and does not await the queued OnFilterChanged, so a read right after a set can still
            // return the old value. The other filter properties below follow the same pattern.
            get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "EidosAdeiasId", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(new PropertyFilter("EidosAdeiasId", value?.ToString()));
                });
            }
        }

        public List<int> EidikotitaIdsFilter
        {
            // Multi-select filters are serialized by EnumerableToPropertyFilterValue under their
            // own key, here "eidikotitaIds". The getter parses that key back into a list.
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "eidikotitaIds", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(
                        new PropertyFilter("eidikotitaIds",
                            FilterHelper.EnumerableToPropertyFilterValue(value, false)));
                });
            }
        }

        public List<int> KladoiIdsFilter
        {
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "kladoiIds", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(
                        new PropertyFilter("kladoiIds",
                            FilterHelper.EnumerableToPropertyFilterValue(value, false)));
                });
            }
        }

        public List<int> ScheseisErgasiasFilter
        {
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "schesiErgasias", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(new PropertyFilter("schesiErgasias",
                        FilterHelper.EnumerableToPropertyFilterValue(value, false)));
                });
            }
        }

        public List<int> EidiSymvasisIdsFilter
        {
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "eidosSymvasis", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(new PropertyFilter("eidosSymvasis",
                        FilterHelper.EnumerableToPropertyFilterValue(value, false)));
                });
            }
        }

        public int? ErgazomenosIdFilter
        {
            get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "ErgazomenosId", true);
            set
            {
                InvokeAsync(async () =>
                {
                    await OnFilterChanged(new PropertyFilter("ErgazomenosId", value?.ToString()));
                });
            }
        }

        /// <summary>
        /// Private and set only through the SelectedEtos setter, so apo and eos always move
        /// together as one year.
        /// </summary>
        private DateTime? ApoFilter
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "apo");
            set
            {
                FilterHelper.SetFilter(
                    SubsetRequest,
                    "apo",
                    value.HasValue ? value.Value.ToDateString() : null);
            }
        }

        private DateTime? EosFilter
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "eos");
            set
            {
                FilterHelper.SetFilter(
                    SubsetRequest,
                    "eos",
                    value.HasValue ? value.Value.ToDateString() : null);
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Declares apo and eos as required before they are added to InitialFilters further
            // down.
            RequiredFilters.AddRange(new List<string>()
            {
                "apo", "eos"
            });

            SelectedEtos = DateTime.Now.Year;

            // A leave type passed in the query string becomes an initial filter only when it is
            // greater than zero.
            if (NavManager.TryGetQueryString<int>("EidosAdeias", out var eidosAdeiasIdFilter) && eidosAdeiasIdFilter > 0)
            {
                InitialFilters.Add(new PropertyFilter("EidosAdeiasId", eidosAdeiasIdFilter.ToString()));
            }
            if (NavManager.TryGetQueryString<int>("ErgazomenosId", out var ergazomenosIdFilter))
            {
                Console.WriteLine($"NavManager ErgazomenosId {ergazomenosIdFilter}");
                if (ergazomenosIdFilter > 0)
                {
                    PreSelectedErgazomenosFromAitisi = ergazomenosIdFilter;
                }
            }

            // Only the component parameter, not the query string, turns on the
            // "meEnergoEidosAdeias" filter.
            if (ErgazomenosId != null)
            {
                InitialFilters.Add(new PropertyFilter("meEnergoEidosAdeias", "True"));
            }
            if (ErgazomenosId != null || PreSelectedErgazomenosFromAitisi != null)
            {
                // The parameter wins over the query string, e.g. parameter null and
                // ?ErgazomenosId=7 give the filter value "7".
                InitialFilters.Add(new PropertyFilter("ErgazomenosId", (ErgazomenosId ?? PreSelectedErgazomenosFromAitisi).ToString()));
            }

            // Reads back the dates that SelectedEtos placed in SubsetRequest, so the initial
            // filters match the current year.
            InitialFilters.AddRange(new List<PropertyFilter>()
            {
                new("apo", ApoFilter?.ToDateString()),
                new("eos", EosFilter?.ToDateString())
            });

            // Range(start, 20) yields the years from ten before to nine after the selection, e.g.
            // 2024 gives 2014 to 2033.
            Eti = Enumerable.Range(SelectedEtos - 10, 20).Select(x => new Pair<int, string>(x, x.ToString())).ToList();
            ScheseisErgasias = EnumHelper.GetDescriptionsList<SchesiErgasias>();
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
            Fyla = EnumHelper.GetDescriptionsList<Fylo>();
            Eidikotites = await OrganogrammaPairsHttpService.GetEidikotitesCached();
            Kladoi = await OrganogrammaPairsHttpService.GetKladousCached();
            await LoadEidiAdeias();
        }

        /// <summary>
        /// A null id leaves the row's current ErgazomenosId unchanged.
        /// </summary>
        public async Task OnErgazomenosSelectedChanged(EidosAdeiasOrioDto eidosAdeiasOrioDto,int? ergazomenosId)
        {
            if (ergazomenosId != null)
            {
                eidosAdeiasOrioDto.ErgazomenosId = ergazomenosId.Value;
            }
            await Task.CompletedTask;
        }

        public override async Task LoadSubset()
        {
            // Replaces the whole Subset with the server's calculated page for the current request.
            Subset = await OrioAdeiasHttpService.GetSubsetCalculated(SubsetRequest);
        }

        private async Task SetEtosFilter(int etos)
        {
            SelectedEtos = etos;
            // The grid is reloaded for the new year, and then the leave type list is reloaded with
            // active types only.
            ReloadGridData();
            await LoadEidiAdeias();
        }

        private List<EidosSymvasisBaseDto> GetEidiSymvasisFiltered()
        {
            // With no work relation selected, every contract type is returned. Otherwise only
            // those whose SchesiErgasias, cast to int, is among the selected ids are kept.
            if (ScheseisErgasiasFilter?.Any() is true)
            {
                return EidiSymvasis.Where(es => ScheseisErgasiasFilter.Contains((int)es.SchesiErgasias))
                    .ToList();
            }

            return EidiSymvasis;
        }

        private async Task LoadEidiAdeias()
        {
            EidiAdeias = await EidosAdeiasHttpService.GetEnergaEidiAdeias();
        }

        private async Task OnEnergaEidiAdeiasCheck()
        {
            Console.WriteLine("mpike");
            if (IsEnergaEidiAdeias)
            {
                var eis = await EidosAdeiasHttpService.GetEnergaEidiAdeias();
                // A new list instance replaces the old one in both branches, so the reference
                // changes whenever the checkbox toggles.
                EidiAdeias = new List<EidosAdeiasDto>(eis);
            }
            else
            {
                var eis = await EidosAdeiasHttpService.GetAllEidiAdeias();
                EidiAdeias = new List<EidosAdeiasDto>(eis);
            }
            StateHasChanged();
        }


        private async Task SetEidosAdeiasFilter(int? eidosAdeias)
        {
            SelectedEidosAdeiasId = eidosAdeias;
            // Null or non-positive ids send an empty value, e.g. 0 gives "", and 5 gives "5".
            var eidosAdeiasIdFilter = (eidosAdeias != null && eidosAdeias.Value > 0)
                ? eidosAdeias.ToString()
                : "";

            await OnFilterChanged(new PropertyFilter("EidosAdeiasId", eidosAdeiasIdFilter));
        }

        public async Task OnCreateOrioAdeias(GridCommandEventArgs args)
        {
            var item = (EidosAdeiasOrioDto)args.Item;
            // In single-employee mode, any employee chosen in the row is overwritten with the
            // page's employee.
            if (ErgazomenosId != null)
            {
                item.ErgazomenosId = ErgazomenosId.Value;
            }
            await OrioAdeiasHttpService.Create(item);
            ReloadGridData();
        }

        public async Task OnUpdateOrioAdeias(GridCommandEventArgs args)
        {
            var item = (EidosAdeiasOrioDto)args.Item;
            await OrioAdeiasHttpService.Update(item);
            ReloadGridData();
        }

        public void OnDeleteOrioAdeiasClicked(GridCommandEventArgs args)
        {

            var item = (EidosAdeiasOrioDto)args.Item;
            // A null item leaves IdToDelete null, so the later OnDeleteOrioAdeias returns without
            // calling the service.
            IdToDelete = item?.Id;
        }

        public async Task OnDeleteOrioAdeias()
        {
            if (IdToDelete == null)
            {
                return;
            }
            await OrioAdeiasHttpService.Delete(IdToDelete.Value);
            // Cleared after deleting, so a repeated confirm does nothing until another row is
            // clicked.
            IdToDelete = null;
            ReloadGridData();
        }

        private async Task OnExcelExportClicked()
        {
            IsLoading = true;
            // The clone's length is set to the subset's TotalLength, so the export request covers
            // every matching row rather than only the visible page.
            var reqClone = SubsetRequest.Clone(withLength: Subset.TotalLength);

            await OrioAdeiasHttpService.DownloadOriaAdeionExcelAsync(reqClone);
            IsLoading = false;
        }
    }
}
