/*
 * Search filter for offers, with optional start-date, end-date and AA ranges and an optional
 * Diagonismos id. Unlike DiagonismoiSearchCriteria, it extends no base class.
 */
using FenraRo.Core.Models.Http;
using System;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ProsforaSearchCriteria
    {
        public DateTime? FromHmerominiaEnarxis { get; set; }
        public DateTime? ToHmerominiaEnarxis { get; set; }
        public DateTime? FromHmerominiaLixis { get; set; }
        public DateTime? ToHmerominiaLixis { get; set; }
        public int? FromAA { get; set; }
        public int? ToAA { get; set; }
        public int? DiagonismosId { get; set; }
    }
}
