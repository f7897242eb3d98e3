/*
 * Extends the shared third-party DTO with a nullable Entalthen amount, XepId and
 * KaDapanonPerigrafi.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;

    public class ParastatikaEntalmatwnThirdPartiesDto : ParastatikaThirdPartiesBaseDto
    {
        public Nullable<decimal> Entalthen { get; set; }
        public Nullable<int> XepId { get; set; }
        public string KaDapanonPerigrafi { get; set; }
        
    }
}
