/*
 * Response pairing SuccessfulCalculationCount with a list of ErgazomenosMeImeraError entries,
 * which is null unless assigned.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class YpologismosDedoulevmenonResponse
    {
		public int SuccessfulCalculationCount { get; set; }

		public List<ErgazomenosMeImeraError> Errors { get; set; }
	}
}
