/*
 * Minimal employee row for shift use, extended with its leave requests, which start as an empty
 * list.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErgazomenosForVardiesDto
        : ErgazomenosMinimalDto
    {
        public List<AitisiAdeiasListDto> AitiseisAdeias { get; set; } = new List<AitisiAdeiasListDto>();
    }
}
