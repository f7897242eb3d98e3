using System;

using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Grade record keyed by int. ImerominiaVathmou starts at DateTime.MinValue, so an unset date
	/// is that value, not null.
	/// </summary>
	[EntityType("Vathmos")]
	public class VathmosDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Πίνακας Βαθμών
		/// </summary>
		public int PinakasVathmonId { get; set; }

		/// <summary>
		/// Ημερομηνία Βαθμού
		/// </summary>
		public DateTime ImerominiaVathmou { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Ανάγκαιο Έτος
		/// </summary>
		public byte AnagkaiaEti { get; set; }

		/// <summary>
		/// Display text for the grade table, carried beside PinakasVathmonId.
		/// </summary>
		public string PinakasVathmon { get; set; }

		/// <summary>
		/// Nullable, so a grade may have no education category.
		/// </summary>
		public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
	}
}
