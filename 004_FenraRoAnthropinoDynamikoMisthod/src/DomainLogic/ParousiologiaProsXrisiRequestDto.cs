/*
 * A request carrying two optional ids, AnadromikoId and YpologismosMisthodosiasId, the
 * AutomatiSysxetisi flag and a list of ParousiologiaIds. The list has no initializer and stays
 * null unless it is set.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ParousiologiaProsXrisiRequestDto
    {
        public int? AnadromikoId { get; set; }
        public int? YpologismosMisthodosiasId { get; set; }
        public bool AutomatiSysxetisi { get; set; }
        public List<int> ParousiologiaIds {get;set;}
    }
}
