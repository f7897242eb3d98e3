/*
 * Holds work experience as separate years, months and days with a note; the subclass adds a scored
 * unit kind and a substitute-placement flag.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	public class ErgasiakiEmpeiria
	{
		public int Eti { get; set; }

		public int Mines { get; set; }

		public int Imeres { get; set; }

		public string Scholio { get; set; }
	}

	public class EmpeiriaSeThesiEuthinis : ErgasiakiEmpeiria
	{
		public MoriodotoumenoEidosMonadas MoriodotoumenoEidosMonadas { get; set; }

		public bool EinaiTopothetisiAnaplirosis { get; set; }
	}
}
