/*
 * Webhook batch response that adds a Suceeded item list, empty by default.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.WebHooks
{
	public class WebHookListResponse<T> : Response
	{
		public List<T> Suceeded { get; set; } = new List<T>();
	}
}
