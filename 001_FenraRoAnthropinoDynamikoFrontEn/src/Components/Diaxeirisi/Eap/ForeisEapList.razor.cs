/*
 * Authorized list page for EapForeasKratiseonDto records that loads sorted subsets from
 * EapForeisHttpService and handles editing and deleting through shared state. EditModel holds the
 * row being edited until the modal closes, and IdToDelete holds a pending deletion until DeleteRow
 * sends it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Eap
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/EapForeasKratiseon")]
    public partial class ForeisEapList : BaseList<EapForeasKratiseonDto>
    {
        [Inject] public EapForeisHttpService EapForeisHttpService { get; set; }

        public EapForeasKratiseonDto EditModel { get; set; }

        public int? IdToDelete { get; set; }

        protected override void OnInitialized()
        {
            // Set before the first load, so the grid starts sorted on CreationTime.
            InitialSorts = new List<PropertySort> {new("CreationTime", true)};
        }

        public override async Task LoadSubset()
        {
            // Fetches only the page and sort that SubsetRequest describes, through the
            // GetListSubset action.
            Subset = await EapForeisHttpService.GetSubset<EapForeasKratiseonDto>(SubsetRequest, "GetListSubset");
        }

        public void OnEditModalClicked(EapForeasKratiseonDto item)
        {
            EditModel = item;
        }

        public void OnModalClose()
        {
            // Reloads so changes saved in the modal appear before the edit state is cleared.
            ReloadGridData();
            EditModel = null;
        }

        public async Task DeleteRow()
        {
            // With no pending id, no request is sent.
            if (IdToDelete == null) return;
            await EapForeisHttpService.Delete(IdToDelete.Value);
            ReloadGridData();
            // Cleared only after Delete and the reload, so if Delete throws, the id stays set.
            IdToDelete = null;
        }
    }
}
