using System.Resources;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Resources
{
    /// <summary>
    /// Texts of the Telerik components by key (TelerikMessages.resx beside this file).
    /// </summary>
    public class TelerikMessages
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(TelerikMessages));
    }
}
