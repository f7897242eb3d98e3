/*
 * Flat row that joins one line's fields (Id, KaEsodonId, Ka, PerigrafiEggrafis, PosostoFPA) with
 * its header's fields (TriplotipoId, HmerominiaEkdosis, SeiraAA, OfeilethsId, numbering), so one
 * object carries both.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class TriplotipoEggrafiInfoDto
    {
        public Int64 Id { get; set; }
        public Int64 TriplotipoId { get; set; }
        public Int64 KaEsodonId { get; set; }
        public String Ka { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public String Perigrafi { get; set; }
        public string PerigrafiEggrafis { get; set; }
        public Int64? OfeilethsId { get; set; }
        public Int32? SeiraId { get; set; }
        public int ArithmosTriplotipou { get; set; }
        public int XrisiId { get; set; }
        public int EidosParastatikouId { get; set; }
        public int AforaId { get; set; }
        public int YpallilosId { get; set; }
        public Int32? AitiologiaId { get; set; }
        public Boolean EinaiEgkyro { get; set; }
        public DateTime? HmerominiaMetabolis { get; set; }
        /// <summary>
        /// Ypoloipo is nullable here, whereas TriplotipoInfoDto declares it non-nullable.
        /// </summary>
        public Decimal? Ypoloipo { get; set; }
        public Decimal? PosostoFPA { get; set; }
        public String SeiraAA { get; set; }

    }
}
