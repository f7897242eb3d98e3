namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A unit with the employees placed in its positions.
/// </summary>
public class MonadaMeErgazomenousDto : MonadaDto
{
    public List<ErgazomenosMeThesiBaseDto> Ergazomenoi { get; set; } = new();
}
