/*
 * Holds one row of an ApodeixhEsodon list: Etos and SeiraAA as text, the issue date, the
 * OfeilethsId with Eponymia and AFM, the SinolikoPoso total and the EinaiEgkyro, Akyrotiko and
 * IsPos flags.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonListDto
    {
        public int Id { get; set; }
        public string Etos { get; set; }
        public string SeiraAA { get; set; }
        public DateTime HmeromhniaEkdosis { get; set; }
        public long OfeilethsId { get; set; }
        public string Eponymia { get; set; }       
        public string AFM { get; set; }
        public bool EinaiEgkyro { get; set; }
        public bool Akyrotiko { get; set; }
        public string Aitiologia { get; set; }
        public string GrammatioSeiraAA { get; set; }
        public string TrapezikosLogariasmos { get; set; }
        public decimal SinolikoPoso { get; set; }
        public bool IsPos { get; set; }
    }
}
