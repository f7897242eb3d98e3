using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Scoring run header. Sfalmata holds error text, and SinoloErgazomenon holds the employee
	/// count.
	/// </summary>
	public class MoriodotisiDetailDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Μετράει η Βαθμολογία Αξιολόγησης
		/// </summary>
		public bool MetraeiVathmologiaAxiologisis { get; set; }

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
		/// Κατάσταση
		/// </summary>
		public KatastasiYpologismou Katastasi { get; set; }

		/// <summary>
		/// Σφάλματα
		/// </summary>
		public string Sfalmata { get; set; }

		/// <summary>
		/// Σύστημα
		/// </summary>
		public int MoriodotisiSistimaId { get; set; }

		/// <summary>
		/// Σύνολο Εργαζομένων
		/// </summary>
		public int SinoloErgazomenon { get; set; }
	}
}
