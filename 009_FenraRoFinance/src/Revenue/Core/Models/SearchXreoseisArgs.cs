/*
 * Groups three search arguments, and only OfeilethsId is nullable, so callers may leave it out.
 */
using System;

namespace FenraRo.Finance.Revenue.Core.Models
{
    public class SearchXreoseisArgs
    {

        public DateTime HmerAnaforas { get; set; }

        public long? OfeilethsId { get; set; }

        public int EtosId { get; set; }
    }
}
