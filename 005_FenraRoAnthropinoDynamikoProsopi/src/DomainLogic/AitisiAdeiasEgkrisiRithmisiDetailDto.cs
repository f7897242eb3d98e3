/*
 * Adds to the rithmisi list row its Monades and EidiAdeias rows; both lists start empty rather
 * than null.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AitisiAdeiasEgkrisiRithmisiDetailDto : AitisiAdeiasEgkrisiRithmisiListDto
    {
        public List<AitisiAdeiasEgkrisiRithmisiMonadesDto> EgriseisMonades { get; set; } = new List<AitisiAdeiasEgkrisiRithmisiMonadesDto>();
        public List<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto> EgriseisEidiAdeias { get; set; } = new List<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>();
    }
}
