/*
 * List row whose display values are already resolved to strings (Etos, AFM, Eponymia, Afora,
 * Ypalilos, EidosParastatikouPerigrafi) instead of ids. It also holds the flags EinaiEgkyro,
 * Akyrotiko and SentToMyDATA and the decimals SinolikoPoso and Eispraxthen.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class TriplotipoListDto
    {
        public Int64 Id { get; set; }       
        public string Etos { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public string AFM { get; set; }
        public string Eponymia { get; set; }
        public string SeiraAA { get; set; }
        public Boolean EinaiEgkyro { get; set; }
        public Boolean Akyrotiko { get; set; }
        public string EidosParastatikouPerigrafi { get; set; }
        public string Perigrafi { get; set; }
        public Decimal SinolikoPoso { get; set; }
        public string Afora { get; set; }
        public Boolean SentToMyDATA { get; set; }
        public string Ypalilos { get; set; }
        public decimal Eispraxthen { get; set; }

    }
}
