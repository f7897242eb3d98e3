/*
 * Mutable state for one date filter: whether its select modal is open, its name and title, and the
 * chosen date.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

public class ImerominiaFilterDto
{
    public bool IsImerominiaSelectModalOpen { get; set; }
    public string? FilterName { get; set; }
    public string? FilterTitlos { get; set; }
    /// <summary>
    /// Defaults to the local time at construction, time of day included.
    /// </summary>
    public DateTime SelectedDate { get; set; } = DateTime.Now;
}
