using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Education institution. ChoraId is the key, and Chora is its display text.
	/// </summary>
	[EntityType("EkpaideftikoIdryma")]
	public class EkpaideftikoIdrymaDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Συντομογραφία
		/// </summary>
		public string Syntomografia { get; set; }

		/// <summary>
		/// Χώρα
		/// </summary>
		public int ChoraId { get; set; }

		/// <summary>
		/// Χώρα
		/// </summary>
		public string Chora { get; set; }
	}
}
