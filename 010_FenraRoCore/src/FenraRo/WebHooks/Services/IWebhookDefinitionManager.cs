using FenraRo.WebHooks.Models;

namespace FenraRo.WebHooks.Services
{
    /// <summary>
    /// Holds the web hooks the applications define.
    /// </summary>
    public interface IWebhookDefinitionManager
    {
        void Add(WebhookDefinition definition);
    }
}
