/*
 * Flattens an employee scoring result for list views, adding the scoring run's description, state
 * and announcement date, and the employee's code and name fields.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.Core.Extensions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("MoriodotisiErgazomenos")]
	public class MoriodotisiErgazomenosListDto : MoriodotisiErgazomenosBaseDto
	{
		#region Navigation properties

		public string MoriodotisiPerigrafi { get; set; }

		public KatastasiYpologismou MoriodotisiKatastasi { get; set; }

		/// <summary>
		/// Read-only text derived from the run's state through ToDescription on each access.
		/// </summary>
		public string MoriodotisiKatastasiPerigrafi => MoriodotisiKatastasi.ToDescription();

		public DateTime? MoriodotisiImerominiaProkiriksis { get; set; }

		public string ErgazomenosKodikos { get; set; }

		public string ErgazomenosAfm { get; set; }

		public string ErgazomenosEponimo { get; set; }

		public string ErgazomenosOnoma { get; set; }

		public string ErgazomenosOnomaPatros { get; set; }

		#endregion Navigation properties
	}
}
