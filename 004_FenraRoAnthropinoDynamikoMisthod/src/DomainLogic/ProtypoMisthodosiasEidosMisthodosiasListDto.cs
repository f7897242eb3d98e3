/*
 * Entity DTO holding a code, an EidosmisthodosiasId, an optional AntigrafomenoEidosmisthodosiasId,
 * a TroposLeitourgias enum value and a ProtypoMisthodosiasId.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasEidosMisthodosiasListDto : EntityDto<int>
    {
        public string KodikosTaldevel { get; set; }
        public int EidosmisthodosiasId { get; set; }
        public int? AntigrafomenoEidosmisthodosiasId { get; set; }
        public ProtypoMisthodosiasTroposLeitourgias TroposLeitourgias { get; set; }
        public int ProtypoMisthodosiasId { get; set; }
    }
}
