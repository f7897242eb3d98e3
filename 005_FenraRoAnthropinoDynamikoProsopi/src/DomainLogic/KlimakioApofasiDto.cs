/*
 * Holds one KlimakioApofasi for an Ergazomenos: the chosen Klimakio with figures and text copied
 * from it and its PinakasKlimakion, decision and FEK details, optional protocol data and the
 * acquisition reason. Fields with a related record's prefix repeat that record's values next to
 * its identifier. These are plain auto-properties, so changing an identifier here does not update
 * the copied values.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("KlimakioApofasi")]
    public class KlimakioApofasiDto : EntityDto<int>
    {
        public bool KatargithikeApoMetagenesteriApofasi { get; set; }
        public int ErgazomenosId { get; set; }
        public string ErgazomenosPerigrafi { get; set; }
        public int KlimakioId { get; set; }
        public int? YpologismosCreatedId { get; set; }
        public string YpologismosCreatedPerigrafi { get; set; }
        public System.DateTime? YpologismosCreatedImerominiaYpologismou { get; set; }
        public string ApofasiArithmos { get; set; }
        public string KlimakioPerigrafi { get; set; }
        public decimal KlimakioVasikosMisthos { get; set; }
        public int KlimakioAnagkaiaEti { get; set; }
        public string PinakasKlimakionPerigrafi { get; set; }
        public int PinakasKlimakionId { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        public bool ChrisiStiMisthodosia { get; set; }
        public decimal PosoProsopikisDiaforas { get; set; }
        public DateTime ImerominiaApofasis { get; set; }
        public DateTime ImerominiaIschyos { get; set; }
        public string? Scholio { get; set; }
        public string FekArithmos { get; set; }
        public DateTime? ImerominiaFek { get; set; }
        public int? ProtokolloId { get; set; }
        public string? ProtokolloArithmos { get; set; }
        public DateTime? ProtokolloImerominia { get; set; }
        public bool ProtokolloIsAuto { get; set; }
        /// <summary>
        /// New instances start at FysikiEkseliksi.
        /// </summary>
        public LogosApoktisisKlimakiouVathmou LogosApoktisis { get; set; } = LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;
        /// <summary>
        /// Integer view over LogosApoktisis with no storage of its own. Reading casts the enum and
        /// writing casts back, so both properties always agree. Any int is accepted, including
        /// values that have no named enum member.
        /// </summary>
        public int LogosApoktisisInt
        {
            get { return (int)LogosApoktisis; }
            set { LogosApoktisis = (LogosApoktisisKlimakiouVathmou)value; }
        }
    }
}
