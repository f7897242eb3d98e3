/*
 * Holds one MisthologioVersion: Perigrafi, EidosYpologismou and an Apo date. It is referenced by
 * ApoklisiMisthologiouDto and used as ApoVersion and EosVersion of PinakasKlimakionDto.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("MisthologioVersion")]
    public class MisthologioVersionDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public EidosYpologismou EidosYpologismou { get; set; }
        public DateTime Apo { get; set; }
    }
}
