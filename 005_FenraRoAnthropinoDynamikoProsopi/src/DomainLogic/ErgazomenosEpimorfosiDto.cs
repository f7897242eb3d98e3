using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Employee training record. EpimorfosiId and ForeasEpimorfosisId are nullable, so a record
	/// need not link a catalogue course.
	/// </summary>
	[EntityType("ErgazomenosEpimorfosi")]
	public class ErgazomenosEpimorfosiDto : EntityDto<int>, IDikaiologitiko
	{
		/// <summary>
		/// Εργαζόμενος
		/// </summary>
		public int ErgazomenosId { get; set; }

		/// <summary>
		/// Επιμόρφωση
		/// </summary>
		public int? EpimorfosiId { get; set; }

		/// <summary>
		/// Φορέας Επιμόρφωσης
		/// </summary>
		public int? ForeasEpimorfosisId { get; set; }

		/// <summary>
		/// Μεριοδοτούμενη
		/// </summary>
		public bool Moriodotoumeni { get; set; }

		/// <summary>
		/// Σχόλια
		/// </summary>
		public string Scholia { get; set; }

		/// <summary>
		/// Ημερομηνία Έναρξης Εκπαίδευσης
		/// </summary>
		public DateTime? ImerominiaEnarksisEkpaidefsis { get; set; }

		/// <summary>
		/// Ημερομηνία Λήξης Εκπαίδευσης
		/// </summary>
		public DateTime? ImerominiaLiksisEkpaidefsis { get; set; }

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
		/// Περιγραφή
		/// </summary>
		public string Epimorfosi { get; set; }

		/// <summary>
		/// Ημερομηνία Έναρξης
		/// </summary>
		public DateTime? ImerominiaEnarxis { get; set; }

		/// <summary>
		/// Ημέρες Διάρκειας
		/// </summary>
		public int? ImeresDiarkeias { get; set; }

		/// <summary>
		/// Πιστοποιητικό Δυνατότητας Διοικητικής Επάρκειας - Άρθρο 85 για ΔΕ
		/// </summary>
		public bool PistopoiitikoDioikitikisEparkeiasArthro85GiaDE { get; set; }


		/// <summary>
		/// Display text for the training body.
		/// </summary>
		public string ForeasEpimorfosis { get; set; }


		/// <summary>
		/// Choices offered for EpimorfosiId. No initializer, so this is null unless filled.
		/// </summary>
		public List<EpimorfosiDto> AvailableEpimorfoseis { get; set; }
	}
}
