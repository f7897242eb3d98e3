/*
 * Detail form of the parameters DTO that also carries the related ProtypoMisthodosiasDto.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiParametroiYpologismouMisthodosiasDetailDto : SymvasiParametroiYpologismouMisthodosiasDto
{
    public ProtypoMisthodosiasDto ProtypoMisthodosias { get; set; }
} 
