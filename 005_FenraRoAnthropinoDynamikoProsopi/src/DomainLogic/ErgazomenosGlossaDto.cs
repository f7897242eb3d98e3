using System;

using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Employee language. Xeni and EE are nullable here, unlike GlossaDto, so they can be absent
	/// when no language is joined.
	/// </summary>
	[EntityType("ErgazomenosGlossa")]
	public class ErgazomenosGlossaDto : EntityDto<int>, IDikaiologitiko
	{
		/// <summary>
		/// Εργαζόμενος
		/// </summary>
		public int ErgazomenosId { get; set; }

		/// <summary>
		/// Γλώσσα
		/// </summary>
		public int GlossaId { get; set; }

		/// <summary>
		/// Επάρκεια Γλώσσας
		/// </summary>
		public EparkeiaGlossas EparkeiaGlossas { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Ημερομηνία Απόκτησης
		/// </summary>
		public DateTime ImerominiaApoktisis { get; set; }

		/// <summary>
		/// Ημερομηνία Κατάθεσης
		/// </summary>
		public DateTime ImerominiaKatathesis { get; set; }

		/// <summary>
		/// Ημερομηνία Αναγνώρισης
		/// </summary>
		public DateTime? ImerominiaAnagnorisis { get; set; }

		/// <summary>
		/// Γλώσσα
		/// </summary>
		public string Glossa { get; set; }

		/// <summary>
		/// Κωδικός
		/// </summary>
		public string Kodikos { get; set; }

		/// <summary>
		/// Ξένη
		/// </summary>
		public bool? Xeni { get; set; }

		/// <summary>
		/// Ευρωπαϊκής Ένωσης
		/// </summary>
		public bool? EE { get; set; }
	}
}
