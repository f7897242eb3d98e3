namespace FenraRo.WebHooks.Services
{
    /// <summary>
    /// What a <see cref="WebhookDefinitionProvider"/> registers its web hooks with.
    /// </summary>
    public interface IWebhookDefinitionContext
    {
        IWebhookDefinitionManager Manager { get; }
    }
}
