/*
 * Compact row for listing Oikothen documents: id, year, issue date, SeiraAA text, validity flags,
 * AFM, Eponymia, Perigrafi, linked receipt and triplicate references, total and OfeiletisId.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenListDto
    {
        /// <summary>
        /// Id is long here while OikothenDto.Id is int, so moving a list id into an OikothenDto
        /// needs a narrowing cast.
        /// </summary>
        public long Id { get; set; }
        public string Etos { get; set; }
        public DateTime? HmerominiaEkdosis { get; set; }
        public string SeiraAA { get; set; }
        public bool? EinaiEgkyro { get; set; }
        public string AFM { get; set; }
        public string Eponymia { get; set; }
        public bool? IsAkyrotiko { get; set; }
        public string Perigrafi { get; set; }
        public string ApodeixhEsodonSeiraAA { get; set; }
        public int? ApodeixhId { get; set; }
        public string TriplotipoSeiraAA { get; set; }
        public decimal SinolikoPoso { get; set; }
        public long? OfeiletisId { get; set; }
    }
}
