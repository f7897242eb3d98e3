using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A phase of an organisation chart, valid from Apo to Eos (open ended when Eos is null).
/// </summary>
public class OrganogrammaFasiDto : EntityDto<int>
{
    public int OrganogrammaId { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
}
