using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An organisation chart; the one marked Protevon is offered first.
/// </summary>
public class OrganogrammaDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
    public string KodikosApografis { get; set; }
    public bool Protevon { get; set; }
    public string Scholio { get; set; }
}
