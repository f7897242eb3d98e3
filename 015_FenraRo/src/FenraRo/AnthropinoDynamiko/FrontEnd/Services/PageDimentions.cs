/*
 * Plain holder for a width and a height, both as doubles.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public class PageDimentions
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
