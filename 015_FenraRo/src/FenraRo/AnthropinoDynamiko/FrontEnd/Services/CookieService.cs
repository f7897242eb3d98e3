using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// Browser cookies through the taldevelBlazor script; needs the in-process JS runtime of Blazor
    /// WebAssembly.
    /// </summary>
    public class CookieService
    {
        private readonly IJSInProcessRuntime _jsInProcessRuntime;

        public CookieService(IJSRuntime jsRuntime)
        {
            _jsInProcessRuntime = jsRuntime as IJSInProcessRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
        }

        public void CreateCookie(string cookieName, string value, int days)
        {
            _jsInProcessRuntime.Invoke<object>("taldevelBlazor.CreateCookie", cookieName, value, days);
        }

        /// <summary>
        /// The layout named by the "UserLayout" cookie (name or number); MainLayout when it is
        /// missing or unknown.
        /// </summary>
        public async Task<UserLayout> GetUserLayoutValue()
        {
            var value = await _jsInProcessRuntime.InvokeAsync<string>("taldevelBlazor.ReadCookie", nameof(UserLayout));
            return Enum.TryParse(value, true, out UserLayout userLayout) && Enum.IsDefined(userLayout) ? userLayout : UserLayout.MainLayout;
        }
    }
}
