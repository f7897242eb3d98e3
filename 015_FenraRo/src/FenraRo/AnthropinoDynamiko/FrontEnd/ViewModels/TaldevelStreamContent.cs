/*
 * Pairs a file name with HTTP stream content.
 */
using System.Net.Http;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels
{
    public class TaldevelStreamContent
    {
        public string FileName { get; set; }
        public StreamContent StreamContent { get; set; }
    }
}
