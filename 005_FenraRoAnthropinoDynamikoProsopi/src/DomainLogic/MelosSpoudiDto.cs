using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Study record for a family member. A null ImerominiaLiksis leaves the studies open-ended.
	/// </summary>
	[EntityType("MelosSpoudi")]
	public class MelosSpoudiDto : EntityDto<int>
	{
		/// <summary>
		/// Ημερομηνία Έναρξης
		/// </summary>
		public DateTime ImerominiaEnarksis { get; set; }

		/// <summary>
		/// Ημερομηνία Λήξης
		/// </summary>
		public DateTime? ImerominiaLiksis { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Μελος ΕΕΔΥΕ
		/// </summary>
		public int MelosId { get; set; }

		/// <summary>
		/// Εκπαιδευτικό Ίδρυμα
		/// </summary>
		public int? EkpaideftikoIdrymaId { get; set; }
	}
}
