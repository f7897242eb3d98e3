namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class MonadaMeErgazomenousDto : MonadaDto
{
}
