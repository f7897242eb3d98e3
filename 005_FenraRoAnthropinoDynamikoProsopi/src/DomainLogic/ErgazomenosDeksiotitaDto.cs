using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Employee skill as a supporting document. ImerominiaAnagnorisis stays null until it is
	/// recognised.
	/// </summary>
	[EntityType("ErgazomenosDeksiotita")]
	public class ErgazomenosDeksiotitaDto : EntityDto<int>, IDikaiologitiko
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Εργαζόμενος
		/// </summary>
		public int ErgazomenosId { get; set; }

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
	}
}
