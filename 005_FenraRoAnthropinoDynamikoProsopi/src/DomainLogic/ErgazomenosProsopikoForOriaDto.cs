/*
 * Extends ErgazomenosProsopikoDto with seven related collections and keeps the same EntityType
 * string as its base.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosProsopiko")]
    public class ErgazomenosProsopikoForOriaDto : ErgazomenosProsopikoDto
    {
        /// <summary>
        /// None of these lists is initialised here, so each one is null until it is filled, and
        /// code walking them must check for null first.
        /// </summary>
        public List<SymvasiMeStoicheiaDto> Symvaseis { get; set; }
        public List<OrarioErgazomenouMeOrarioDetailDto> OrariaErgazomenou { get; set; }
        public List<ErgazomenosAnapiriaDto> Anapiries { get; set; }
        public List<ErgazomenosProypiresiaDto> Proypiresies { get; set; }
        public List<MelosDto> Meloi { get; set; }
        public List<ErgazomenosOikogeneiakiKatastasiDto> OikogeneiakesKatastaseis { get; set; }
        public List<TopothetisiDto> Topothetiseis { get; set; }
    }
}
