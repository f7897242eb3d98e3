namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum CalendarMode
    {
        /// <summary>
        /// This enum starts at 0, so the default is date-and-time selection.
        /// </summary>
        EpilogiImerasKaiOras = 0,
        EpilogiImeras = 1
    }
}
