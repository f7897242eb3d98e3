namespace FenraRo.WebHooks.Services
{
    /// <summary>
    /// An application's list of web hooks: SetWebhooks adds them to the context's manager.
    /// </summary>
    public abstract class WebhookDefinitionProvider
    {
        public abstract void SetWebhooks(IWebhookDefinitionContext context);
    }
}
