/*
 * Entity DTO with description, code, comments and an optional ErgodotisId, plus a nested
 * EidiMisthodosias list that stays null unless it is assigned.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoMisthodosiasDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public string KodikosTaldevel { get; set; }
        public string Sxolia { get; set; }
        public int? ErgodotisId { get; set; }

        public List<ProtypoMisthodosiasEidosMisthodosiasDto> EidiMisthodosias { get; set; }
    }
}
