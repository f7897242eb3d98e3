/*
 * One line of a document: an Id, optional ids of linked records, the strings MM, Kodikos and
 * Perigrafi, and the decimals Axia, Posotita, EkptosiEpiToisEkato, Fpa and SinolikiAxiaMeFpa, none
 * of which is derived from another here.
 */
namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
	public class ProionParastatikouDto
	{
		public int Id { get; set; }
		public int? EadId { get; set; }
		public long? KaDapanonId { get; set; }
		public int? TmimaId { get; set; }
		public string MM { get; set; }
		public decimal Axia { get; set; }
		public int? ProionId { get; set; }
		public decimal Posotita { get; set; }
		public decimal EkptosiEpiToisEkato { get; set; }
		public decimal Fpa { get; set; }
		public decimal SinolikiAxiaMeFpa { get; set; }
		public string Perigrafi { get; set; }
		public string Kodikos { get; set; }
		public int? KathgoriaForouId { get; set; }
		public int? XarakthrismosId { get; set; }
	}
}
