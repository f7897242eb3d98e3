/*
 * An Id and a text with two optional ints; the empty constructor behaves like the default one.
 */
namespace FenraRo.Finance.Core.Abstractions.Organogramma
{
	public class Ypiresia
	{
		public Ypiresia()
		{}
		public int Id { get; set; }
		public string Perigrafi { get; set; }
		public int? YpalilosId { get; set; }
		public int? Arithmos { get; set; }
	}
}
