namespace FenraRo.AnthropinoDynamiko.Configuration
{
    /// <summary>
    /// The application's own settings, read through IOptions.
    /// </summary>
    public class AppOptions
    {
        /// <summary>
        /// Turns off the AFM, AMKA and identity checks on employees.
        /// </summary>
        public bool IsErgazomenosChecksDisabled { get; set; }
    }
}
