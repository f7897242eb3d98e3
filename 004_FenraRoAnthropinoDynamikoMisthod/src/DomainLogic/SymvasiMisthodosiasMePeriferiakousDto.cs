/*
 * SymvasiMisthodosiasDto is an empty subclass of SymvasiDto. The other class adds an
 * EidosSymvasisDto plus lists of SymvasiParametroiYpologismouMisthodosiasDto and
 * SymvasiStoicheiaTameiouAsfalisisDto to SymvasiMeStoicheiaDto.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiMisthodosiasDto : SymvasiDto
{
}

public class SymvasiMisthodosiasMePeriferiakousDto : SymvasiMeStoicheiaDto
{
    public EidosSymvasisDto EidosSymvasis { get; set; }
    public List<SymvasiParametroiYpologismouMisthodosiasDto> ParametroiYpologismouMisthodosias { get; set; }
    public List<SymvasiStoicheiaTameiouAsfalisisDto> StoicheiaTameion { get; set; }
}
