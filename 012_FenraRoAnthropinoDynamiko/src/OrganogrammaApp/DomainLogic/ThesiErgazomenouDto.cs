namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A position an employee holds (or fills in for), with its unit.
/// </summary>
public class ThesiErgazomenouDto
{
    public int ThesiId { get; set; }
    public string Thesi { get; set; }
    public int MonadaId { get; set; }
    public string Monada { get; set; }
    public string MonadaIerarxikiPerigrafi { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? EosKai { get; set; }
    public bool Proistamenou { get; set; }
    public bool Epoptis { get; set; }
    public string ErgazomenosEponimo { get; set; }
    public string ErgazomenosOnoma { get; set; }
}
