namespace FenraRo.AnthropinoDynamiko.Abstractions.DataModel
{
    /// <summary>
    /// File payload held fully in memory.
    /// </summary>
    public class TaldevelByteArrayContentDto
    {
        /// <summary>
        /// Full filename for example Epistoli.pdf
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Example application/pdf
        /// </summary>
        public string MimeType { get; set; }

        public byte[] FileContent { get; set; }
    }
}
