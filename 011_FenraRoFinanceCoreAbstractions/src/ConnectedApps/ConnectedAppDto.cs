/*
 * Describes a connected application and, nested inside it, its webhook subscription settings. Both
 * classes are plain property bags with no behavior, so nothing here checks that Url, Webhooks or
 * Secret are filled.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ConnectedApps
{
    public class ConnectedAppDto
    {
        public int Id { get; set; }
        public string AppTag { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? EfarmogiId { get; set; }
        public string Url { get; set; }
        public string MppRemittanceInfoKeys { get; set; }
        public bool? HasOfeiletes { get; set; }
        public WebhooksSubscriptionInfo WebhooksSubscriptionInfo { get; set; }
    }

    public class WebhooksSubscriptionInfo
    {
        public bool IsActive { get; set; }
        /// <summary>
        /// No initializer is given, so Webhooks stays null until a caller assigns a list.
        /// </summary>
        public List<string> Webhooks { get; set; }
        public string Secret { get; set; }
    }
}
