/*
 * Two detail shapes extend the list entry with its contents. The generic form carries any sequence
 * of DTOs; the other carries a concrete list of EkkremotitaPeriexomenoDto rows.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class EkkremotitaDetailDto<TEntityDto>
        : EkkremotitaListDto
    {
        public IEnumerable<TEntityDto> Periexomena { get; set; }
    }

    /// <summary>
    /// Periexomena has no initializer, so it is null until assigned.
    /// </summary>
    public class EkkremotitaDetailDto
        : EkkremotitaListDto
    {
        public List<EkkremotitaPeriexomenoDto> Periexomena { get; set; }
    }
}
