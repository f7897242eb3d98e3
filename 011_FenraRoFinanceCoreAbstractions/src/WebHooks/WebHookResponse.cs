/*
 * Webhook response that adds one returned item to the shared Response fields.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.WebHooks
{
	public class WebHookResponse<T> : Response
	{
		public T Item { get; set; }
	}
}
