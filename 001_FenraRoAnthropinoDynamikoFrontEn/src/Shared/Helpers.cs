using System.Globalization;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;

/// <summary>
/// Display helpers for the rows of the payroll calculation's employee list.
/// </summary>
public static class Helpers
{
    /// <summary>
    /// How much of a payroll calculation a participant may see.
    /// </summary>
    public enum AccessMode
    {
        OLOKLIRI,
        PERIORISMENI
    }

    /// <summary>
    /// The icon of the row's calculation state, the same icons as the list's legend.
    /// </summary>
    public static string GetPinakasErgazomenouListKatastasiYpologismouClasses(YpologismosMisthodosiasErgazomenosListDto dto)
    {
        return dto?.KatastasiYpologismouErgazomenou switch
        {
            KatastasiYpologismouErgazomenou.DenEcheiYpologistei => "fas fa-plus-circle k-color-info",
            KatastasiYpologismouErgazomenou.EcheiYpologistei => "fas fa-check-circle k-color-success",
            KatastasiYpologismouErgazomenou.EcheiSfalma => "fas fa-times-circle k-color-error",
            KatastasiYpologismouErgazomenou.Kleidomeno => "fas fa-lock k-color-dark",
            KatastasiYpologismouErgazomenou.Apostalenta => "far fa-envelope k-color-success",
            _ => "fas fa-question-circle"
        };
    }

    public static string GetPinakasErgazomenouListKatastasiYpologismouText(YpologismosMisthodosiasErgazomenosListDto dto)
    {
        return dto == null ? string.Empty : dto.KatastasiYpologismouErgazomenou.GetDescription();
    }

    /// <summary>
    /// A row can be edited until it is locked or its payslip has been sent.
    /// </summary>
    public static bool CanEditYpologismosMisthodosiasErgazomenosDto(YpologismosMisthodosiasErgazomenosListDto dto)
    {
        return dto != null
            && dto.KatastasiYpologismouErgazomenou != KatastasiYpologismouErgazomenou.Kleidomeno
            && dto.KatastasiYpologismouErgazomenou != KatastasiYpologismouErgazomenou.Apostalenta;
    }

    public static string FormatDateTimeToDateMobile(DateTime? date)
    {
        return date?.ToString("dd/MM/yyyy") ?? string.Empty;
    }

    /// <summary>
    /// The row's absences as the leave columns show them: 0 the days, 2 the hours; the other
    /// columns have nothing in the row to show.
    /// </summary>
    public static string GetYMErgazomenoiSchesiAdeias(CultureInfo cultureInfo, YpologismosMisthodosiasErgazomenosListDto dto, int stili)
    {
        if (dto == null) return string.Empty;
        return stili switch
        {
            0 => dto.ImeresApousias.ToString(cultureInfo),
            2 => (dto.LeptaApousias / 60m).ToString("0.##", cultureInfo),
            _ => string.Empty
        };
    }
}
