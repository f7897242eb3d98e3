/*
 * Shows a list of employee records for selection, with the list supplied by the parent, and
 * reports each selection change back to the parent. The grid's selection arrives in
 * OnSelectedChanged, which stores it in SelectedErganiErgazomenoi and then raises the callback
 * with a List copy.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies

{
    [Layout(typeof(LayoutChooser))]
    public partial class ErganiErgazomenosBasicList : ComponentBase
    {
        [Parameter]
        public List<ErganiErgazomenosBasicDto> ErganiErgazomenoi { get; set; }

        [Parameter]
        public EventCallback<List<ErganiErgazomenosBasicDto>> OnSelectedErganiErgazomenoiChanged { get; set; }

        private List<ErganiErgazomenosBasicDto> FilteredErganiErgazomenoi { get; set; }

        protected override void OnInitialized()
        {
            // This is the only place it is assigned, so it keeps the list reference passed when
            // the component first initialises.
            FilteredErganiErgazomenoi = ErganiErgazomenoi;
        }

        // Γεμίζουν με OnSelecteErganiErgazomenoiChanged οι SelectedErganiErgazomenoi
        // Επειδή ο Telerik θέλει IEnumerable για να τοποθετήσει τα Selected
        public async Task OnSelectedChanged(IEnumerable<ErganiErgazomenosBasicDto> employeeList)
        {
            SelectedErganiErgazomenoi = employeeList;
            // ToList turns the grid's IEnumerable into the List type the callback expects, while
            // the stored property stays an IEnumerable for the grid.
            await OnSelectedErganiErgazomenoiChanged.InvokeAsync(SelectedErganiErgazomenoi.ToList());
        }

        /// <summary>
        /// It starts empty rather than null, so the grid has a selection to bind to before the user
        /// picks anything.
        /// </summary>
        public IEnumerable<ErganiErgazomenosBasicDto> SelectedErganiErgazomenoi { get; set; } = Enumerable.Empty<ErganiErgazomenosBasicDto>();
    }
}
