/*
 * Analysis-form data whose constructor sets the form kind to FormaΑnalysis and starts with an
 * empty Analysi list; its total sums each entry's SinolikoPoso.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class DedomenaFormasAnalysisDto : DedomenaFormasAnalysisBaseDto
{
    public DedomenaFormasAnalysisDto()
    {
        EidikiFormaYpologismou = EidikiFormaYpologismou.FormaΑnalysis;
        Analysi = new List<EggrafiFormasAnalysisDto>();
    }

    public List<EggrafiFormasAnalysisDto> Analysi { get; set; }

    /// <summary>
    /// A null Analysi gives zero instead of throwing; entries of 100 and 25.50 sum to 125.50.
    /// </summary>
    public override decimal SumPoso => Analysi?.Sum(x => x.SinolikoPoso) ?? decimal.Zero;
    /// <summary>
    /// Returns null despite the non-nullable type, so callers must check before iterating.
    /// </summary>
    public override List<string> GetErrors => null!;
}

public class EggrafiFormasAnalysisDto : EggrafiFormasAnalysisBaseDto
{
    public DateTime? ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
}
