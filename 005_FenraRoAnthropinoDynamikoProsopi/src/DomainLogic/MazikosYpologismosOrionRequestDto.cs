/*
 * Request for a bulk Orio run: which Ergazomenoi, an optional single EidosAdeias, an Apo–Eos
 * range, an optional day override, the action to take and the ErgodotisId.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class MazikosYpologismosOrionRequestDto
    {
        public int? EidosAdeiasIdGiaYpologismo { get; set; }
        /// <summary>
        /// Both collections start empty, not null, unless replaced.
        /// </summary>
        public List<int> ErgazomenoiIds { get; set; } = new List<int>();
        /// <summary>
        /// A public field rather than a property, unlike the other members.
        /// </summary>
        public Dictionary<int, string> ErgazomenoiSymvaseisSelections = new Dictionary<int, string>();
        public DateTime Apo { get; set; }
        public DateTime Eos { get; set; }
        public int? ImeresOriouOverride { get; set; }
        public MazikosYpologismosOrionAction MazikosYpologismosOrionAction { get; set; }
        public int ErgodotisId { get; set; }
    }
}
