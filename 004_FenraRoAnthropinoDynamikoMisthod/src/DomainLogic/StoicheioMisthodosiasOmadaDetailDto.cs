using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("StoicheioMisthodosiasOmada")]
public class StoicheioMisthodosiasOmadaDetailDto : EntityDto<int>
{
    public int? KodikosTaldevel { get; set; }
    public string? KodikosEmfanisis { get; set; }
    public string? Sintomografia { get; set; }
    public string Onoma { get; set; }
    public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }
    public string TyposOmadasPerigrafi { get; set; }
    public bool TaStoicheiaPrepeiNaStalounApd { get; set; }
    /// <summary>
    /// Without a Taldevel code this gives the display code in brackets, for example "(Α)". With a
    /// code it gives, for example, "12 " with a trailing space and ignores the display code.
    /// </summary>
    public string CombinedAA => KodikosTaldevel == null ? $"({KodikosEmfanisis})" : $"{KodikosTaldevel} ";
    public int? TameioId { get; set; }
    public string? TameioOnoma { get; set; }
    public List<StoicheioMisthodosiasProtypoDto>? StoicheiaMisthodosiasProtypa { get; set; }
}
