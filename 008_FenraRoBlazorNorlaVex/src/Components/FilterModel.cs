namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Model used to filter out reports
/// </summary>
public class FilterModel
{
    /// <summary>
    /// Description of the report
    /// </summary>
    public string Perigrafi { get; set; }

    /// <summary>
    /// List of Report's Keys
    /// </summary>
    public List<string> ReportKeys { get; set; }
}
