/*
 * Record with an id, a text, optional numbers, and both a YpiresiaId and a Ypiresia object, which
 * nothing here keeps in step.
 */
namespace FenraRo.Finance.Core.Abstractions.Organogramma
{
	public class Tmima
	{
		public int Id { get; set; }
		public string Perigrafi { get; set; }
		public int? YpalilosId { get; set; }
		public int? Arithmos { get; set; }
		public int? YpiresiaId { get; set; }
		public Ypiresia Ypiresia { get; set; }
	}
}
