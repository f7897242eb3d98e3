/*
 * Carries a batch of items of any type sent to a webhook.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.WebHooks
{
	public class WebHookListRequest<T>
	{
		public List<T> Items { get; set; }
	}
}
