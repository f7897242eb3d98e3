/*
 * Preview of an entity state; Perigrafi and Icon are nullable while Color is not.
 */
namespace FenraRo.Finance.Core.Abstractions.UiElements
{
    public class EntityStatePreviewItem
    {
        public string? Perigrafi { get; set; }

        public StatusIcons? Icon { get; set; }

        public ThemeColor Color { get; set; }
    }
}
