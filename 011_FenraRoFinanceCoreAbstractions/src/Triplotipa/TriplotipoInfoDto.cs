/*
 * Short header summary: a long Id, a non-nullable decimal Ypoloipo, the SeiraAA text,
 * HmerominiaEkdosis, XrisiId, Perigrafi, an optional OfeilethsId and the ints AforaId and
 * YpallilosId.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class TriplotipoInfoDto
    {
        public Int64 Id { get; set; }
        public Decimal Ypoloipo { get; set; }
        public String SeiraAA { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public Int32 XrisiId { get; set; }
        public string Perigrafi { get; set; }
        public long? OfeilethsId { get; set; }
        public int AforaId { get; set; }
        public int YpallilosId { get; set; }

    }
}
