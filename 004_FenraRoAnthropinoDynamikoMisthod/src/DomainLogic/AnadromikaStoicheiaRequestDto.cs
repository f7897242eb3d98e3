/*
 * Pairs an AnadromikoId with a list of items; the list starts as null.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikaStoicheiaRequestDto
    {
		public int AnadromikoId { get; set; }
        public List<AnadromikaStoicheioViewDto> StoicheiaMisthodosias { get; set; }
	}
}
