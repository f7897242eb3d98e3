/*
 * Request that adds an optional FromDate to ToDate range for searching Diagonismoi.
 */
using FenraRo.Core.Models.Http;
using System;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class DiagonismoiSearchCriteria : Request
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
