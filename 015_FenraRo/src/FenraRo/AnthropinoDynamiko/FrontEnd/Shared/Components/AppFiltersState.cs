using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components
{
    /// <summary>
    /// The saved filters of one list in the <see cref="AppFiltersStateStore"/> and the routes that
    /// decide when they are kept and restored.
    /// </summary>
    public class AppFiltersState
    {
        /// <summary>
        /// Leaving the list towards one of these routes keeps its filters.
        /// </summary>
        public List<string> SetSavedStateIfNavigatedFromRouteIsIn { get; set; } = new List<string>();

        /// <summary>
        /// Coming back to the list from one of these routes restores its filters.
        /// </summary>
        public List<string> SetComponentStateIfNavigatedFromRouteIsIn { get; set; } = new List<string>();

        public SubsetRequest SubsetRequest { get; set; } = new SubsetRequest();

        public Dictionary<string, object> AdditionalInfo { get; set; } = new Dictionary<string, object>();
    }
}
