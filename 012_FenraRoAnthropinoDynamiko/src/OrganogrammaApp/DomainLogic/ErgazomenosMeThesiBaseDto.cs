namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee together with the position held and its unit.
/// </summary>
public class ErgazomenosMeThesiBaseDto : ErgazomenosBaseDto
{
    public int ThesiId { get; set; }
    public int MonadaId { get; set; }
}
