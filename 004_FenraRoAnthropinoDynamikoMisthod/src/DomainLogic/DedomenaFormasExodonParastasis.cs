/*
 * Form data that sets its kind to ExodaParastasis and totals its Analysi entries the same way as
 * the analysis form. A separate entry type adds an OrioPosotitas value beside the
 * price-times-quantity total.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class DedomenaFormasExodonParastasis : DedomenaFormasAnalysisBaseDto
{
    public List<EggrafiFormasAnalysisDto> Analysi { get; set; } = new List<EggrafiFormasAnalysisDto>();

    public DedomenaFormasExodonParastasis()
    {
        EidikiFormaYpologismou = EidikiFormaYpologismou.ExodaParastasis;
        // Replaces the list from the property initializer, so Analysi starts empty either way.
        Analysi = new List<EggrafiFormasAnalysisDto>();
    }

    public override decimal SumPoso => Analysi?.Sum(x => x.SinolikoPoso) ?? decimal.Zero;
    /// <summary>
    /// A get-only property with no initializer or assignment, so it is always null.
    /// </summary>
    public override List<string> GetErrors { get; }
}

public class EggrafiFormasExodonParastasis
{
    public decimal Posotita { get; set; }
    public decimal TimiMonadas { get; set; }

    public decimal SinolikoPoso => TimiMonadas * Posotita;

    public decimal OrioPosotitas { get; set; }
}
