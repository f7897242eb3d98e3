/*
 * Extends the base employee result with its per-criterion score lines and the calculation date of
 * the parent scoring run.
 */
using System;
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("MoriodotisiErgazomenos")]
	public class MoriodotisiErgazomenosDetailDto : MoriodotisiErgazomenosBaseDto
	{
		#region Navigation properties

		/// <summary>
		/// Starts as an empty list, not null.
		/// </summary>
		public List<MoriodotisiErgazomenosKritirioDto> Kritiria { get; set; } = new List<MoriodotisiErgazomenosKritirioDto>();

		#endregion Navigation properties

		public DateTime MoriodotisiImerominiaYpologismou { get; set; }
	}
}
