/*
 * Simple input shape for one entry, with amounts defaulting to zero and optional fields to null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhSimpleDto
	{
		public int? AAXrisis { get; set; } = null;
		public long OfeilethsId { get; set; } = 0;
		public string? Perigrafi { get; set; }
		public decimal Poso { get; set; } = 0;
		public decimal PosostoFPA { get; set; } = 0;
		public decimal PosoFPA { get; set; } = 0;
		public decimal SinolikoPoso { get; set; } = 0;
		public decimal MetavolesPosouProsVevaiosi { get; set; } = 0;
		public decimal EisprakseisMiVevaiomenon { get; set; } = 0;
		public bool? DiathesimiGiaEispraxi { get; set; } = null;
		/// <summary>
		/// Computed, not stored: SinolikoPoso plus MetavolesPosouProsVevaiosi minus
		/// EisprakseisMiVevaiomenon, e.g. 100 + 20 - 30 = 90. It reads the current values on each
		/// access and goes negative when the subtraction outweighs the sum.
		/// </summary>
		public decimal SinolikoPosoProsBebaiosi => this.SinolikoPoso + this.MetavolesPosouProsVevaiosi - this.EisprakseisMiVevaiomenon;
		public DateTime? HmerominiaLixis { get; set; } = null;
		public int? TroposProsafksisisID { get; set; } = null;
		public long? TelosID1 { get; set; } = null;
		public long? TelosID2 { get; set; } = null;
		public long? TelosID3 { get; set; } = null;
	}
}
