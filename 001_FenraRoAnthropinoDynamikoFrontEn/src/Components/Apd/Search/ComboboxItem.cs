namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search
{
    /// <summary>
    /// The <see cref="ComboboxItem"/> class.
    /// </summary>
    public class ComboboxItem
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Perigrafi.
        /// </summary>
        public string? Perigrafi { get; set; }
    }
}
