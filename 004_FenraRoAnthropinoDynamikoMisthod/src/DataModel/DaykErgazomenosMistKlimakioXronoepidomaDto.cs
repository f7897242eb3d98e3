/*
 * Entity DTO for one klimakio/xronoepidoma entry of a Dayk employee. It carries links to
 * ErgazomenosId and DaykErgazomenosId, optional decision, table and klimakio ids, a grant date and
 * two decimal amounts.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class DaykErgazomenosMistKlimakioXronoepidomaDto : EntityDto<int>
    {
        public int ErgazomenosId { get; set; }
        public int DaykErgazomenosId { get; set; }
        public int? ApofasiKlimakiouId { get; set; }
        /// <summary>
        /// Defaults to true, so a new instance requests automatic decision creation unless the
        /// caller sets it to false.
        /// </summary>
        public bool AutomatiDimiourgiaApofasis { get; set; } = true;
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        public int? PinakasKlimakionId { get; set; }
        public int? MisthologikoKlimakioId { get; set; }
        public string KlimakioPerigrafi { get; set; }
        public DateTime ImerominiaXorigisis { get; set; }
        public decimal PosostoXronoepidomatos { get; set; }
        public decimal ProsopikiDiafora { get; set; }
    }
}
