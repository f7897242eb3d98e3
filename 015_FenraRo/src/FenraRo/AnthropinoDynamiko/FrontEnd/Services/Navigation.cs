using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// Remembers the address the app was at before the current one, so a list can tell where the
    /// user came from.
    /// </summary>
    public class Navigation : IDisposable
    {
        private readonly NavigationManager _navigationManager;
        private string _currentUrl;

        public Navigation(NavigationManager navigationManager)
        {
            _navigationManager = navigationManager;
            _currentUrl = navigationManager.Uri;
            _navigationManager.LocationChanged += OnLocationChanged;
        }

        public string PreviousUrl { get; private set; }

        /// <summary>
        /// Case-insensitive substring test on the previous address; false before any navigation.
        /// </summary>
        public bool IsPreviousUrlContains(string route)
            => PreviousUrl != null && PreviousUrl.Contains(route, StringComparison.OrdinalIgnoreCase);

        private void OnLocationChanged(object sender, LocationChangedEventArgs e)
        {
            PreviousUrl = _currentUrl;
            _currentUrl = e.Location;
        }

        public void Dispose() => _navigationManager.LocationChanged -= OnLocationChanged;
    }
}
