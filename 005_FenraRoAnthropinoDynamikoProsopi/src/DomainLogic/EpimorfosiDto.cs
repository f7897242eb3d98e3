using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Training course offered by a training body. ForeasEpimorfosis carries that body's display
	/// text.
	/// </summary>
	[EntityType("Epimorfosi")]
	public class EpimorfosiDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Φορέας Επιμόρφωσης
		/// </summary>
		public int ForeasEpimorfosisId { get; set; }

		/// <summary>
		/// Ημερομηνία Έναρξης
		/// </summary>
		public DateTime ImerominiaEnarxis { get; set; }

		/// <summary>
		/// Ημέρες Διάρκειας
		/// </summary>
		public int ImeresDiarkeias { get; set; }

		/// <summary>
		/// Πιστοποιητικό Δυνατότητας Διοικητικής Επάρκειας - Άρθρο 85 για ΔΕ
		/// </summary>
		public bool PistopoiitikoDioikitikisEparkeiasArthro85GiaDE { get; set; }


		public string ForeasEpimorfosis { get; set; }
	}
}
