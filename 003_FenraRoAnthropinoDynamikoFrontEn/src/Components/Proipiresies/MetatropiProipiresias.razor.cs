/*
 * Code-behind for a Razor component that renders inside the LayoutChooser layout and takes its
 * state service from the parent as a parameter.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies
{
    [Layout(typeof(LayoutChooser))]
    public partial class MetatropiProipiresias
    {
        #region PUBLIC MEMBERS
        

        /// <summary>
        /// Blazor sets this from the parent's attribute of the same name before the component
        /// renders.
        /// </summary>
        [Parameter]
        public ProypiresiesStateService ProypiresiesStateService { get; set; }
        #endregion
    }
}
