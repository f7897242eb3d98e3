/*
 * Holds one VathmosApofasi for an Ergazomenos. It is shaped like KlimakioApofasiDto but for a
 * Vathmos and its PinakasVathmon, and adds Perigrafi and SymvasiId. It lacks the Klimakio
 * decision's salary, ChrisiStiMisthodosia, PosoProsopikisDiaforas and
 * KatargithikeApoMetagenesteriApofasi fields. It stores VathmosAnagkaiaEti as a byte, where the
 * Klimakio side uses an int.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("VathmosApofasi")]
    public class VathmosApofasiDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public int ErgazomenosId { get; set; }
        public string ErgazomenosPerigrafi { get; set; }
        public int? YpologismosCreatedId { get; set; }
        public string YpologismosCreatedPerigrafi { get; set; }
        public DateTime? YpologismosCreatedImerominiaYpologismou { get; set; }
        public int SymvasiId { get; set; }
        public int VathmosId { get; set; }
        public string ApofasiArithmos { get; set; }
        public string VathmosPerigrafi { get; set; }
        /// <summary>
        /// A byte limits the value to 0 through 255, and copying from an int source needs an
        /// explicit cast.
        /// </summary>
        public byte VathmosAnagkaiaEti { get; set; }
        public int PinakasVathmonId { get; set; }
        public string PinakasVathmonPerigrafi { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        public DateTime ImerominiaApofasis { get; set; }
        public DateTime ImerominiaIschyos { get; set; }
        public string? Scholio { get; set; }
        public string FekArithmos { get; set; }
        public DateTime? ImerominiaFek { get; set; }
        public int? ProtokolloId { get; set; }
        public string? ProtokolloArithmos { get; set; }
        public DateTime? ProtokolloImerominia { get; set; }
        public bool ProtokolloIsAuto { get; set; }
        public LogosApoktisisKlimakiouVathmou LogosApoktisis { get; set; } = LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;
        /// <summary>
        /// Same approach as KlimakioApofasiDto: an int view cast to and from LogosApoktisis,
        /// accepting any int without range checks, with FysikiEkseliksi as the starting reason.
        /// </summary>
        public int LogosApoktisisInt
        {
            get { return (int)LogosApoktisis; }
            set { LogosApoktisis = (LogosApoktisisKlimakiouVathmou)value; }
        }
    }
}
