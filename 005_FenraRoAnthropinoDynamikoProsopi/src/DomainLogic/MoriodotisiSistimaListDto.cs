using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	/// <summary>
	/// Scoring system. A null EnergoEos leaves the active period open-ended.
	/// </summary>
	public class MoriodotisiSistimaListDto : EntityDto<int>
	{
		/// <summary>
		/// Κωδικός
		/// </summary>
		public int? KodikosTaldevel { get; set; }

		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }

		/// <summary>
		/// Ενεργό Από
		/// </summary>
		public DateTime EnergoApo { get; set; }

		/// <summary>
		/// Ενεργό Εως
		/// </summary>
		public DateTime? EnergoEos { get; set; }
	}
}
