namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;

public static class Constants
{
    /// <summary>
    /// Display format of a date column, day first.
    /// </summary>
    public const string DateFormatShort = "{0:dd/MM/yyyy}";
}
