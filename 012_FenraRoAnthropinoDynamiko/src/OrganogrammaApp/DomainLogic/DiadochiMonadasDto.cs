using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A unit (Diadochos) succeeding another (Prokatochos) from a chart version on.
/// </summary>
public class DiadochiMonadasDto : EntityDto<int>
{
    public int ProkatochosId { get; set; }
    public int DiadochosId { get; set; }
    public int ApoVersionId { get; set; }
    public string Prokatochos { get; set; }
    public string Diadochos { get; set; }
    public string ApoVersion { get; set; }
}
