/*
 * Filter request adding an optional event date range and three id lists to
 * AbstractFiltersFormRequest; ErgazomenosId here is a list, not a single id, and every added field
 * stays null unless set.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
	public class YpiresiakesMetavolesFormRequest : AbstractFiltersFormRequest
	{
		public DateTime? ImerominiaGegonotosApo { get; set; }

		public DateTime? ImerominiaGegonotosEos { get; set; }

		public List<int> ErgazomenosId { get; set; }

		public List<int> ProelefsiMetavolis { get; set; }

		public List<int> EidosMetavolis { get; set; }
    }
}
