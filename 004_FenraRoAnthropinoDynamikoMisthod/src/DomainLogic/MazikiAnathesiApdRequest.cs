/*
 * Holds the inputs of one bulk request: optional ids for contract kind, calculation group and
 * template, an optional Apo/Eos range, three id lists that narrow the targets, a flag, and a
 * nested SymvasiStoicheiaTameiouAsfalisisDto.
 */
#nullable disable
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class MazikiAnathesiApdRequest
    {
        public int? EidosSymvasisId { get; set; }
        public int? OmadaYpologismouMisthodosiasId { get; set; }
        public int? ProtypoMisthodosiasId { get; set; }
        /// <summary>
        /// Defaults to the local date and time at which the instance is constructed, not to a
        /// date-only value.
        /// </summary>
        public DateTime SymvasiEnergiStis { get; set; } = DateTime.Now;
        public DateTime? Apo { get; set; }
        public DateTime? Eos { get; set; }
        public List<int> KladoiIds { get; set; } = new List<int>();
        public List<int> EidikotitaIds { get; set; } = new List<int>();
        public List<int> ErgazomenoiIds { get; set; } = new List<int>();
        public bool AnoigmaMonoSeOsousDenExoun { get; set; }
        public SymvasiStoicheiaTameiouAsfalisisDto Model { get; set; } = new SymvasiStoicheiaTameiouAsfalisisDto();
    }
}
