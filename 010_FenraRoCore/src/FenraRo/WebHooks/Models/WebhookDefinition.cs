using System.Collections.Generic;

namespace FenraRo.WebHooks.Models
{
    /// <summary>
    /// An event that subscribers can receive as a web hook; Filters name the values a subscription can be narrowed by.
    /// </summary>
    public class WebhookDefinition
    {
        public WebhookDefinition(string name, string displayName = null, string description = null, IList<WebhookDefinitionFilter> filters = null)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
            Filters = filters ?? new List<WebhookDefinitionFilter>();
        }

        public string Name { get; }
        public string DisplayName { get; }
        public string Description { get; }
        public IList<WebhookDefinitionFilter> Filters { get; }
    }
}
