/*
 * Response that extends ProvoliMisthodosiasResponse with the ids and descriptions of two
 * YpologismosMithodosias entries and a Data list of SygkrisisMisthodosionItem rows, initialised
 * empty.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProvoliSygkrisisMisthodosionResponse : ProvoliMisthodosiasResponse
    {
        public int YpologismosMithodosias1Id { get; set; }
        public string YpologismosMithodosias1Perigrafi { get; set; }

        public int YpologismosMithodosias2Id { get; set; }
        public string YpologismosMithodosias2Perigrafi { get; set; }

        public List<SygkrisisMisthodosionItem> Data { get; set; } = new List<SygkrisisMisthodosionItem>();

    }
}
