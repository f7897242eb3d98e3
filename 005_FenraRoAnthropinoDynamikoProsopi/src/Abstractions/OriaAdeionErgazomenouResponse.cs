/*
 * Response holding two day counts and an Oria sequence of EidosAdeiasOrioDto, which starts as an
 * empty list so it can be enumerated unless overwritten with null.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class OriaAdeionErgazomenouResponse
    {
        public int OlesOiDikaioumenesImeresAnarrotikon { get; set; }

        public int DikaioumenesAnarrotikesImeresEtous { get; set; }

        public IEnumerable<EidosAdeiasOrioDto> Oria { get; set; } = new List<EidosAdeiasOrioDto>();
    }
}
