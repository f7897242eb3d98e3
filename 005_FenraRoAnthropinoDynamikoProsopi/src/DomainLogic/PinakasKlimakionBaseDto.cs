/*
 * Shared base of PinakasKlimakionDto and PinakasKlimakionGiaYpologismo. It holds Perigrafi, an
 * optional KatigoriaEkpaidefsis and nullable identifiers for the ApoVersion, EosVersion and
 * EpomenosPinakas records.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class PinakasKlimakionBaseDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        public int? ApoVersionId { get; set; }
        public int? EosVersionId { get; set; }
        public int? EpomenosPinakasId { get; set; }
    }
}
