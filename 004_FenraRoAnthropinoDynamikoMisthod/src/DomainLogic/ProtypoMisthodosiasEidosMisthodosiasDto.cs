/*
 * Plain DTO with the same scalar fields as ProtypoMisthodosiasEidosMisthodosiasListDto but without
 * the EntityDto base, so it has no Id; its Stoicheia list stays null until assigned.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasEidosMisthodosiasDto
    {
        public string KodikosTaldevel { get; set; }
        public int EidosmisthodosiasId { get; set; }
        public int? AntigrafomenoEidosmisthodosiasId { get; set; }
        public ProtypoMisthodosiasTroposLeitourgias TroposLeitourgias { get; set; }
        public int ProtypoMisthodosiasId { get; set; }

        //ˆ Āö×å èėğüîÅÜÜāĄ
        public List<ProtypoMisthodosiasEidosMisthodosiasStoicheioDto> Stoicheia { get; set; }
    }
}
