/*
 * Extends the shared third-party DTO with a nullable Plirothen amount, ApodeixhId and
 * KaDapanonPerigrafi.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;

    public class ParastatikaApodeixewnThirdPartiesDto : ParastatikaThirdPartiesBaseDto
    {
        public Nullable<decimal> Plirothen { get; set; }
        public Nullable<int> ApodeixhId { get; set; }
        public string KaDapanonPerigrafi { get; set; }
        
    }
}
