/*
 * Wraps JavaScript interop calls that create and read cookies through the page's CreateCookie and
 * ReadCookie script functions, with synchronous and asynchronous variants for creating them.
 */
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Data
{
	public class CookieService
	{
		private readonly IJSInProcessRuntime _jsInProcessRuntime;
		public CookieService(IJSRuntime jsRuntime)
		{
			// The runtime must support in-process calls, as in Blazor WebAssembly; any other
			// IJSRuntime makes the constructor throw ArgumentNullException.
			this._jsInProcessRuntime = jsRuntime as IJSInProcessRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
		}

		/// <summary>
		/// The name, value and day count are passed unchanged to the script. Only a null name or
		/// value is rejected here, so an empty string still reaches the script.
		/// </summary>
		public async Task CreateCookieAsync(string cookieName, string value, int days)
		{
			if (cookieName is null)
			{
				throw new ArgumentNullException(nameof(cookieName));
			}

			if (value is null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			await _jsInProcessRuntime.InvokeAsync<object>("taldevelBlazor.CreateCookie", cookieName, value, days);
		}

		public void CreateCookie(string cookieName, string value, int days)
		{
			if (cookieName is null)
			{
				throw new ArgumentNullException(nameof(cookieName));
			}

			if (value is null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			_jsInProcessRuntime.Invoke<object>("taldevelBlazor.CreateCookie", cookieName, value, days);
		}

		public async Task<string> ReadCookies(string cookieName)
		{

			if (cookieName is null)
			{
				throw new ArgumentNullException(nameof(cookieName));
			}

			return await _jsInProcessRuntime.InvokeAsync<string>("taldevelBlazor.ReadCookie", cookieName);
		}
	}
}
