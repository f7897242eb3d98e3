namespace FenraRo.WebHooks.Models
{
    /// <summary>
    /// A value a web hook subscription can be narrowed by, with its caption.
    /// </summary>
    public class WebhookDefinitionFilter
    {
        public WebhookDefinitionFilter(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }
        public string DisplayName { get; }
    }
}
