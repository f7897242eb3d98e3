/*
 * Defines a base type that records its EidikiFormaYpologismou, and an abstract subtype that adds a
 * template and requires a SumPoso total and a GetErrors list. It also defines an entry type whose
 * total is unit price times quantity.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public abstract class DedomenaEidikisFormasYpologismouDto
{
    public EidikiFormaYpologismou EidikiFormaYpologismou { get; set; }
}

public abstract class DedomenaFormasAnalysisBaseDto : DedomenaEidikisFormasYpologismouDto
{
    public int? ProtypoId { get; set; }
    public ProtypoEidikisFormasAnalysisBaseDto Protypo { get; set; }
    public abstract decimal SumPoso { get; }
    public abstract List<string> GetErrors { get; }
}

public class EggrafiFormasAnalysisBaseDto
{
    public decimal Posotita { get; set; }
    public decimal TimiMonadas { get; set; }

    /// <summary>
    /// Computed on each read and never stored; for example, Posotita 2.5 with TimiMonadas 40 gives
    /// 100.
    /// </summary>
    public decimal SinolikoPoso => TimiMonadas * Posotita;

    public string Perigrafi { get; set; } = null!;
}
