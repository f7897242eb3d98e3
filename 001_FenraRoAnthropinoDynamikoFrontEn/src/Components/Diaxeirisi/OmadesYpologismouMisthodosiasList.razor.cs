/*
 * Defines a routed list page, open only to authorized users, whose grid rows come from the
 * injected HTTP service. LoadSubset replaces Subset with the service's result for the current
 * SubsetRequest. Edit and delete work through two selected-item properties. Closing the edit modal
 * or finishing a delete clears the selection and reloads the grid.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/OmadaYpologismouMisthodosias")]
    public partial class OmadesYpologismouMisthodosiasList : BaseList<OmadaYpologismouMisthodosiasListDto>
    {
        [Inject]
        private OmadaYpologismouMisthodosiasHttpService _omadaYpologismouMisthodosiasHttpService { get; set; }

        /// <summary>
        /// Holds the row chosen for editing; it stays set until OnModalClosed resets it.
        /// </summary>
        private OmadaYpologismouMisthodosiasListDto SelectedForEdit { get; set; } = null;
        private OmadaYpologismouMisthodosiasListDto SelectedForDelete { get; set; } = null;

        protected override void OnInitialized()
        {
            // Starts the grid filtered on Energo equal to "True", with the value passed as a
            // string.
            InitialFilters.Add(new PropertyFilter("Energo", "True"));
        }

        public override async Task LoadSubset()
        {
            Subset = await _omadaYpologismouMisthodosiasHttpService.GetListSubset(SubsetRequest);
        }

        public void OnEditModalClicked(OmadaYpologismouMisthodosiasListDto item)
        {
            SelectedForEdit = item;
        }

        public void OnDeleteModalClicked(OmadaYpologismouMisthodosiasListDto item)
        {
            SelectedForDelete = item;
        }

        public void OnModalClosed()
        {
            SelectedForEdit = null;
            // Reloads on every close, whether or not anything was saved.
            ReloadGridData();
        }

        public async Task DeleteOmada()
        {
            // Requires OnDeleteModalClicked to have set SelectedForDelete first, because its Id is
            // read without a null check.
            await _omadaYpologismouMisthodosiasHttpService.Delete(SelectedForDelete.Id);
            ReloadGridData();
            // If Delete throws, neither the reload nor this reset runs, so the selection remains.
            SelectedForDelete = null;
        }
    }
}
