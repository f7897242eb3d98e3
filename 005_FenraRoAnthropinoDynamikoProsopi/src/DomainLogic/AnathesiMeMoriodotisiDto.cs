/*
 * Carries a request naming one scoring run by id, the chosen position kinds, and employee score
 * rows to add and to remove, plus a response reporting how many rows were inserted.
 */
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	public class AddErgazomenousInMoriodotisiRequest
	{
		public int MoriodotisiId { get; set; }

		/// <summary>
		/// The lists start empty rather than null, so a caller that sends none can still enumerate
		/// them.
		/// </summary>
		public List<MoriodotisiEidosThesis> SelectedEidiThesis { get; set; } = new List<MoriodotisiEidosThesis>();

		public List<MoriodotisiErgazomenosDetailDto> ErgazomenoiToAdd { get; set; } = new List<MoriodotisiErgazomenosDetailDto>();

		public List<MoriodotisiErgazomenosDetailDto> ErgazomenoiToRemove { get; set; } = new List<MoriodotisiErgazomenosDetailDto>();
	}

	public class AddErgazomenousInMoriodotisiResponse
	{
		public int RowsInserted { get; set; }
	}
}
