/*
 * Extends the list DTO with a Stoicheia list that is created empty, so items can be added without
 * a null check.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasEidosMisthodosiasDetailDto: ProtypoMisthodosiasEidosMisthodosiasListDto
    {
        //ˆ Āö×å èėğüîÅÜÜāĄ
        public List<ProtypoMisthodosiasEidosMisthodosiasStoicheioDto> Stoicheia { get; set; } = new List<ProtypoMisthodosiasEidosMisthodosiasStoicheioDto>();
    }
}
