/*
 * Detail DTO that adds an EidiMisthodosias list to ProtypoMisthodosiasListDto, initialised empty.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasDetailDto : ProtypoMisthodosiasListDto
    {
        public List<ProtypoMisthodosiasEidosMisthodosiasListDto> EidiMisthodosias { get; set; } = new();
    }
}
