/*
 * Error entry for one employee, holding the message text and a URL.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class EapSfalma
    {
        public int ErgazomenosId { get; set; }

        public string Message { get; set; }

        public string Url { get; set; }
    }
}
