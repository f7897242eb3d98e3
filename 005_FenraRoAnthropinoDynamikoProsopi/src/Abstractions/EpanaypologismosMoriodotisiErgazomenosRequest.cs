/*
 * Request naming an ErgazomenosId and a MoriodotisiId; ErgazomenosmoriodotisiId is optional and
 * null when not given.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class EpanaypologismosMoriodotisiErgazomenosRequest
    {
        public int ErgazomenosId { get; set; }

        public int MoriodotisiId { get; set; }

        public int? ErgazomenosmoriodotisiId { get; set; }
    }
}
