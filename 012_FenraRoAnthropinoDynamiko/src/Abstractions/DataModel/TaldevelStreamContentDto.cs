using System.Net.Http;

namespace FenraRo.AnthropinoDynamiko.Abstractions.DataModel
{
    public class TaldevelStreamContentDto
    {
        /// <summary>
        /// Full filename for example Epistoli.pdf
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Content is streamed rather than held as bytes.
        /// </summary>
        public StreamContent StreamContent { get; set; }
    }
}
