/*
 * Wraps a single item of any type sent to a webhook.
 */
namespace FenraRo.Finance.Core.Abstractions.WebHooks
{
	public class WebHookRequest<T>
	{
		public T Item { get; set; }
	}
}
