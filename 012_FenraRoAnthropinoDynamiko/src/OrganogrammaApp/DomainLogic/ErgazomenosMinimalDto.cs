namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class ErgazomenosMinimalDto : ErgazomenosBaseDto
{
}
