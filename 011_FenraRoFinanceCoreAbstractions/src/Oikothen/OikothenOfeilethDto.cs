/*
 * Describes one Oikothen document as seen from an Ofeilets record: year, Katastasi text, validity
 * flags, series and number, issue date and total, plus the number and date of a linked Apodeixh,
 * Triplotipo and Grammatio.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenOfeilethDto
    {
        public string Etos { get; set; }
        public string Katastasi { get; set; }
        /// <summary>
        /// EinaiEgkyro and IsAkyrotiko are plain bool here, unlike the bool? on OikothenDto, so a
        /// missing value reads false.
        /// </summary>
        public bool EinaiEgkyro { get; set; }
        public bool IsAkyrotiko { get; set; }
        public string SeiraPerigrafi { get; set; }
        public long? AAOikothen { get; set; }
        public DateTime? HmerominiaEkdosis { get; set; }
        public decimal SinolikoPosoEggrafon { get; set; }
        public string ApodeixhSeiraAA { get; set; }
        public DateTime? ApodeixhHmerominiaEkdosis { get; set; }
        public string TriplotipoSeiraAA { get; set; }
        public DateTime? TriplotipoHmerominiaEkdosis { get; set; }
        public string GrammatioSeiraAA { get; set; }
        public DateTime? GrammatioHmerominiaEkdosis { get; set; }
    }
}
