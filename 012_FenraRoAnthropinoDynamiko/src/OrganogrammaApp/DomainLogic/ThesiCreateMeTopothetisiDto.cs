namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A position to create together with the placement of an employee in it.
/// </summary>
public class ThesiCreateMeTopothetisiDto : ThesiDto
{
    public int? ErgazomenosId { get; set; }
    public bool LixiProigoumenisTopothetisis { get; set; }
}
