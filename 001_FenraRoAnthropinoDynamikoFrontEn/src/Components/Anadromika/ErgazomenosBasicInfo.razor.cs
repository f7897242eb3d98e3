/*
 * Code-behind for a component that receives an ErgazomenosSnapshotDto and a CSS class from its
 * parent. In the anadromiko view, it also seeds a numeric type selection from the parent's
 * TyposAnadromikon value and fills the option list through EnumHelper. It then reports that
 * selection back through TyposAnadromikouChanged.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.DataSource;

using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika
{
    [Layout(typeof(LayoutChooser))]
    public partial class ErgazomenosBasicInfo: ComponentBase
    {
        #region Properties

        [Parameter]
        public ErgazomenosSnapshotDto? Model { get; set; }

        [Parameter] public string? Class { get; set; }
        #endregion

        #region Anadromika Properties
        [Parameter]
        public bool IsAnadromikoView { get; set; }
        [Parameter]
        public TyposAnadromikon SelectedTyposAnadromikou { get; set; }
        [Parameter]
        public EventCallback<int> TyposAnadromikouChanged { get; set; }

        private List<Pair<int, string>> Typoi { get; set; }

        public int SelectedTypos { get; set; }

        #endregion


        /// <summary>
        /// Only the anadromiko view initialises the selection. Otherwise Typoi stays null and the
        /// callback never fires.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (IsAnadromikoView)
            {
                // The cast takes the enum's underlying int, which matches the int payload that
                // TyposAnadromikouChanged expects.
                SelectedTypos = (int)SelectedTyposAnadromikou;
                Typoi = EnumHelper.GetDescriptionsList<TyposAnadromikon>();

                // Fires once on initialisation, so the parent gets the starting selection before
                // any user change.
                await OnTyposFilterChanged();
            }
        }

        /// <summary>
        /// Pushes SelectedTypos to the parent first, then asks this component to re-render.
        /// </summary>
        private async Task OnTyposFilterChanged()
        {
            await TyposAnadromikouChanged.InvokeAsync(SelectedTypos);
            StateHasChanged();
        }
    }
}
