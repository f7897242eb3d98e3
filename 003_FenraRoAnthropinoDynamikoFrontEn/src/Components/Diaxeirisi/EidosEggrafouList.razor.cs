/*
 * Blazor page that lists EidosEggrafouDto records for signed-in users, building on BaseList.
 * Domain types are read once when the component initializes. Setting FilterDmsDomainType passes a
 * property filter to the base list. Deletion uses the id stored in IdToDelete, then clears it and
 * reloads the grid. LoadSubset fetches the records described by SubsetRequest.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    [Authorize]
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Diaxeirisi/EidosEggrafou")]
    public partial class EidosEggrafouList : BaseList<EidosEggrafouDto>
    {
        private string _filterDmsDomainType;

        [Inject]
        private EidosEggrafouHttpService _eidosEggrafouHttpService { get; set; }

        public int? IdToDelete { get; set; }

        public List<DmsDomainType> DmsDomainTypes { get; private set; }


        [Inject]
        private IDomainTypeProvider _domainTypeProvider { get; set; }

        protected override void OnInitialized()
        {
            DmsDomainTypes = _domainTypeProvider.GetDmsDomainTypes().ToList();
        }


        public string FilterDmsDomainType
        {
            get => _filterDmsDomainType;
            set
            {
                // An unchanged value returns early, so re-binding the same value does not re-run
                // the filter.
                if (_filterDmsDomainType == value) return;
                _filterDmsDomainType = value;
                // The filter task is not awaited, so the setter returns before the data refreshes.
                InvokeAsync(async () =>
                    await OnFilterChanged(new DataModel.PropertyFilter("DmsDomainType", value)));
            }
        }

        private async Task DeleteEidosEggrafou()
        {
            // With no id chosen, nothing happens. If Delete throws, IdToDelete stays set and the
            // grid is not reloaded.
            if (IdToDelete.HasValue)
            {
                await _eidosEggrafouHttpService.Delete(IdToDelete.Value);
                IdToDelete = null;
                ReloadGridData();
            }
        }

        public override async Task LoadSubset()
        {
            Subset = await _eidosEggrafouHttpService.GetFullSubset(SubsetRequest);
        }
    }
}
