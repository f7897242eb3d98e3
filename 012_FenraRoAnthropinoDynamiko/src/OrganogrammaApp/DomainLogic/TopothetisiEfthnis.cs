namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// Time served in a position of responsibility of a directorate or a department.
/// </summary>
public class TopothetisiEfthnis
{
    public bool IsForDieuthinsi { get; set; }
    public int SumOfYears { get; set; }
    public int SumOfMonths { get; set; }
    public int SumOfDays { get; set; }
}
