namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

/// <summary>
/// Where a placements list stands: on an employee (Ergazomenos), on a position (Ypallilos) or in the payroll (Misthodosia).
/// </summary>
public enum TopothetisiMode
{
    Ergazomenos,
    Ypallilos,
    Misthodosia,
}
