/*
 * Shows a list of employee special-form records for selection and passes each selection change up
 * to the parent. The records come in as a parameter. The grid's selection reaches
 * OnSelectedChanged, which stores it and then raises the callback with a List built from it.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies

{
    [Layout(typeof(LayoutChooser))]
    public partial class ErganiErgazomenosEidikaEntypaBasicList : ComponentBase
    {
        [Parameter]
        public List<ErganiErgazomenosEidikaEntypaBasicDto> ErganiErgazomenoiEidikaEntypa { get; set; }

        [Parameter]
        public EventCallback<List<ErganiErgazomenosEidikaEntypaBasicDto>> OnSelectedErganiErgazomenoiEidikaEntypaChanged { get; set; }

        // Γεμίζουν με OnSelecteErganiErgazomenoiEidikaEntypaChanged οι SelectedErganiErgazomenoiEidikaEntypa
        // Επειδή ο Telerik θέλει IEnumerable για να τοποθετήσει τα Selected
        public async Task OnSelectedChanged(IEnumerable<ErganiErgazomenosEidikaEntypaBasicDto> employeeList)
        {
            SelectedErganiErgazomenoiEidikaEntypa = employeeList;
            // ToList builds the List the callback type requires from the IEnumerable selection.
            await OnSelectedErganiErgazomenoiEidikaEntypaChanged.InvokeAsync(SelectedErganiErgazomenoiEidikaEntypa.ToList());
        }

        /// <summary>
        /// Defaults to an empty sequence, so the grid and ToList never see null before the first
        /// selection.
        /// </summary>
        public IEnumerable<ErganiErgazomenosEidikaEntypaBasicDto> SelectedErganiErgazomenoiEidikaEntypa { get; set; } = Enumerable.Empty<ErganiErgazomenosEidikaEntypaBasicDto>();
    }
}
