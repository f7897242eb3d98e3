/*
 * Holds two AnadromikaStoicheioViewDto lists, each created empty at construction, so adding to
 * them needs no null check.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikaStoicheiaListsDto
    {
		public List<AnadromikaStoicheioViewDto> YpologismenaStoicheia { get; set; } = new List<AnadromikaStoicheioViewDto>();
        public List<AnadromikaStoicheioViewDto> TrexontaStoicheia { get; set; } = new List<AnadromikaStoicheioViewDto>();
	}
}
