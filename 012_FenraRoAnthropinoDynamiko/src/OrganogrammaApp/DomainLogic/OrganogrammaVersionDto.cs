using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A version of an organisation chart, valid from Apo to Eos; Trechon marks the current one.
/// </summary>
public class OrganogrammaVersionDto : EntityDto<int>
{
    public int OrganogrammaId { get; set; }
    public string Organogramma { get; set; }
    public string Perigrafi { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
    public bool? Trechon { get; set; }
    public bool Olokliromeno { get; set; }
    public bool Episimo { get; set; }
    public string Scholio { get; set; }
}
