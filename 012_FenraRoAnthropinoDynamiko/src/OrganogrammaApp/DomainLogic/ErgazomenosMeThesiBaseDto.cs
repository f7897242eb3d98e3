namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee together with the position held.
/// </summary>
public class ErgazomenosMeThesiBaseDto : ErgazomenosBaseDto
{
    public int ThesiId { get; set; }
}
