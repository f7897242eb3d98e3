namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;

/// <summary>
/// Settings of the payroll screens, read through IOptions.
/// </summary>
public class MisthodosiaFrontEndSettings
{
    public YpologismosPliromisAppSettings YpologismosPliromisAppSettings { get; set; } = new();
}

/// <summary>
/// After how many days an entry into the payroll is shown as a warning, and as critical.
/// </summary>
public class YpologismosPliromisAppSettings
{
    public int NoOfDaysCriticalPlirotikotita { get; set; } = 30;
    public int NoOfDaysWarningPlirotikotita { get; set; } = 15;
}

/// <summary>
/// The payroll actions a user may be allowed.
/// </summary>
public enum MyPermissionTypes
{
    YP_RemoveMisthodosiaErgazomenou,
    YP_AddPliromiKatay,
    NA_AddAnadromiko
}
