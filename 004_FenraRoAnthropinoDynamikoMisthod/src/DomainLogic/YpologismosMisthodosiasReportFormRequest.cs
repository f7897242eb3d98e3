/*
 * Extends the base class of the same name from ProsopikoApp.Abstractions. The base is qualified by
 * namespace because the derived class has the same name. It adds optional id lists, a month, a
 * year and a flag that defaults to false.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class YpologismosMisthodosiasReportFormRequest : ProsopikoApp.Abstractions.YpologismosMisthodosiasReportFormRequest
{
    public List<int>? YpologismosMisthodosiasIds { get; set; }
    public List<int>? OmadesMisthodosiasIds { get; set; }
    public int? KatastasiYpologismouMisthodosias { get; set; }
    public List<int> EidiSymvasisIds { get; set; }
    public List<int>? EidiMisthodosiasIds { get; set; }
    public int? TyposAnadromikon { get; set; }
    public int? Minas { get; set; }
    public int? Etos { get; set; }
    public bool IsProvoliSygxonevmenesMisthodosies { get; set; } = false;
}
