/*
 * Pairs the ErgazomenosBaseDto fields with a Symvaseis list of SymvasiMeStoicheioDto items.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosProsopiko")]
    public class ErgazomenosProsopikoMeSymvaseisDto : ErgazomenosBaseDto
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be iterated or added to without a null
        /// check unless a caller assigns null.
        /// </summary>
        public List<SymvasiMeStoicheioDto> Symvaseis { get; set; } = new();

    }
}
