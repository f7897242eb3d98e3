using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Study-title kind. The three flags tell which pay or grade scale the title counts toward.
	/// </summary>
	[EntityType("EidosTitlouSpoudon")]
	public class EidosTitlouSpoudonDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Επίπεδο Σπουδών
		/// </summary>
		public EpipedoSpoudon EpipedoSpoudon { get; set; }

		/// <summary>
		/// Είναι Ενιαίος και Αδιάσπαστος
		/// </summary>
		public bool EinaiEniaiosKaiAdiaspastos { get; set; }

		/// <summary>
		/// Μετράει στο Μισθολόγιο του 4354/2015
		/// </summary>
		public bool MetraeiStoMisthologioTou4354 { get; set; }

		/// <summary>
		/// Μετράει στο Βαθμολογικό - Μισθολόγιο του 4024/2011
		/// </summary>
		public bool MetraeiStoVathmologioMisthologioTou4024 { get; set; }

		/// <summary>
		/// Μετράει στο Βαθμολογικό - Μισθολόγιο του Π.Ν.Ε.
		/// </summary>
		public bool MetraeiStoVathmologioMisthologioTouPrinEniaiou { get; set; }
	}
}
