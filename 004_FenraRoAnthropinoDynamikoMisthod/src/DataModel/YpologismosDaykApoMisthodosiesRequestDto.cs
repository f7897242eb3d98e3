/*
 * Request naming a DaykErgazomenosId with optional ImerominiaApo and ImerominiaEos bounds, either
 * of which may be null.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class YpologismosDaykApoMisthodosiesRequestDto
    {
        public int DaykErgazomenosId { get; set; }

        public DateTime? ImerominiaApo { get; set; }

        public DateTime? ImerominiaEos { get; set; }
    }
}
