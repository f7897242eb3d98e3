/*
 * Paged base for the receipt, commitment, payment-order and document filters that adds an optional
 * Apo to Eos date range.
 */
using FenraRo.Finance.Core.Abstractions;
using System;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesSearchCritiria : PagingDto
    {
        public DateTime? Apo { get; set; }
        public DateTime? Eos { get; set; }
    }

}
