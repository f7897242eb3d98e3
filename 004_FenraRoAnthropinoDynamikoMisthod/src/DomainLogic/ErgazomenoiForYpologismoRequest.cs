/*
 * Holds the filters of one request. These are a required date range with Etos and an optional
 * Minas, an optional TyposAnadromikon, and integer id lists such as EidosSymvasis,
 * OmadesMisthodosias, Organogrammata, SymvaseisIds and ErgazomenoiIds, plus the
 * OrganogrammaMeYpagomenesMonades flag. None of the lists has an initializer, so each one is null
 * unless the caller sets it.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ErgazomenoiForYpologismoRequest
    {
        public List<int> ParametroiYpologismouMisthodosiasToExclude { get; set; }

        public TyposAnadromikon? TyposAnadromikon { get; set; }
        public DateTime ImerominiaApo { get; set; }
        public DateTime ImerominiaEos { get; set; }
        public int Etos { get; set; }
        /// <summary>
        /// Nullable, so a request can leave Minas out while still setting Etos.
        /// </summary>
        public int? Minas { get; set; }
        public List<int> EidosSymvasis { get; set; }
        public List<int> EidosApasxolisis { get; set; }
        public List<int> EidosErgazomenou { get; set; }
        public List<int> OmadesMisthodosias { get; set; }
        public List<int> EidiMisthodosias { get; set; }

        public List<int> Organogrammata { get; set; }
        public List<int> OrganogrammaMonades { get; set; }
        public bool OrganogrammaMeYpagomenesMonades { get; set; }
        public List<int> OrganogrammaErgazomenoi { get; set; }

        public List<int> SymvaseisIds { get; set; }

        public List<int> ErgazomenoiIds { get; set; }
    }
}
