using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Language catalogue entry. Xeni and EE are non-nullable here.
	/// </summary>
	[EntityType("Glossa")]
	public class GlossaDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Κωδικός
		/// </summary>
		public string Kodikos { get; set; }

		/// <summary>
		/// Ξένη
		/// </summary>
		public bool Xeni { get; set; }

		/// <summary>
		/// Ευρωπαϊκής Ένωσης
		/// </summary>
		public bool EE { get; set; }
	}
}
