/*
 * Line base with an optional KaDapanonId and a decimal SinolikiAxiaMeFpa.
 */
namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
	public class ProionMisthodotikisBaseDto
	{
		public long? KaDapanonId { get; set; }
		public decimal SinolikiAxiaMeFpa { get; set; }
	}
}
