/*
 * Error entry with a message and a URL. ErgazomenosId is nullable, so an entry may name no
 * employee.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class FmySfalma
    {
        public int? ErgazomenosId { get; set; }
        
        public string Message { get; set; }

        public string Url { get; set; }
    }
}
