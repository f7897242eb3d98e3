/*
 * Request that pairs a DaykErgazomenosId with the uploaded DaykFile content as a byte-array DTO.
 */
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class ImportDaykRequestDto
    {
        public int DaykErgazomenosId { get; set; }

        public TaldevelByteArrayContentDto DaykFile { get; set; }
    }
}
