namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee as the organisation chart edits it.
/// </summary>
public class ErgazomenosDto : ErgazomenosBaseDto
{
}
