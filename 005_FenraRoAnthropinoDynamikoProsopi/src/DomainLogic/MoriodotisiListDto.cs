using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Scoring run row for lists. It adds the system description.
	/// </summary>
	public class MoriodotisiListDto : EntityDto<int>
	{
		/// <summary>
		/// Κατάσταση
		/// </summary>
		public KatastasiYpologismou Katastasi { get; set; }

		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Υπολογίστηκε την
		/// </summary>
		public DateTime ImerominiaYpologismou { get; set; }

		/// <summary>
		/// Ημερομηνία Προκήρυξης
		/// </summary>
		public DateTime? ImerominiaProkiriksis { get; set; }

		/// <summary>
		/// Προθεσμία Υποβολής
		/// </summary>
		public DateTime? ImerominiaProthesmiasYpovolis { get; set; }

		/// <summary>
		/// Σφάλματα
		/// </summary>
		public string Sfalmata { get; set; }

		/// <summary>
		/// Σύστημα
		/// </summary>
		public int MoriodotisiSistimaId { get; set; }

		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string SistimaPerigrafi { get; set; }

		/// <summary>
		/// Σύνολο Εργαζομένων
		/// </summary>
		public int SinoloErgazomenon { get; set; }
	}
}
