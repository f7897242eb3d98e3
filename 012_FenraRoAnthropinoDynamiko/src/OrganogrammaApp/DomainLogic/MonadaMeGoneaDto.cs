namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A unit with the unit above it in the chart.
/// </summary>
public class MonadaMeGoneaDto : MonadaDto
{
    public int? GoneasId { get; set; }
    public int? EidosMonadasGoneaId { get; set; }
}
