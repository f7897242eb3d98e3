/*
 * Two data carriers: a progress object that extends DimiourgiaParametronYpologismouProgressDto
 * with a list of ErgazomenosMisthodosiaSnapshotDto entries, and a request object that bundles a
 * reference date, several ids, two DropdownOption selections, two boolean flags and two id lists.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnathesiProtyponMisthodosiasProgressDto : DimiourgiaParametronYpologismouProgressDto
    {
        public List<ErgazomenosMisthodosiaSnapshotDto>   RightErgazomenoiForAnathesi { get; set; }
    }

    public class AnathesiProtyponMisthodosiasRequestDto
    {
        public DateTime ImerominiaAnaforas { get; set; }
        public int EidosMisthodosiasId { get; set; }
        public int EidosSymvasisId { get; set; }
        public DropdownOption PalaiosAsfalismenos { get; set; }
        public DropdownOption Varea { get; set; }
        public bool AgnoisiApodoxon { get; set; }
        public bool AgnoisiForon { get; set; }
        public int ProtypoMisthodosiasId { get; set; }
        /// <summary>
        /// Neither list is initialised here, so a request that omits them leaves them null.
        /// </summary>
        public List<int> StoicheiaIdsToExclude { get; set; }
        public List<int> ErgazomenoiIds { get; set; }

    }
}
