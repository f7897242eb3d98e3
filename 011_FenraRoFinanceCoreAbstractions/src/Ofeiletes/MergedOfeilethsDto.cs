/*
 * Records one merge as a pair of long ids, source and destination, and an optional MergeDate.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class MergedOfeilethsDto
    {
        public long SourceOfeilethsId { get; set; }
        public long DestinationOfeilethsId { get; set; }
        public DateTime? MergeDate { get; set; }
    }
}
