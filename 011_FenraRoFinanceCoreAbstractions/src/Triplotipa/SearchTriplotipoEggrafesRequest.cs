using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    /// <summary>
    /// Filters for document entries. A null filter is not applied.
    /// </summary>
    public class SearchTriplotipoEggrafesRequest
    {
        public Int64? TriplotipoId { get; set; }
        /// <summary>
        /// Το υπόλοιπο από ποσό θα πρέπει να είναι μεγαλύτερο ή ίσο απο
        /// </summary>
        public Decimal? YpoloipoApo { get; set; }       
        /// <summary>
        /// Το υπόλοιπο από ποσό θα πρέπει να είναι μικρότερο ή ίσο απο
        /// </summary>
        public Decimal? YpoloipoEos { get; set; }
        /// <summary>
        /// Counterparty filter, matched on the same id type as OfeilethsId elsewhere.
        /// </summary>
        public Int64? OfeiletisId { get; set; }
        public Int32? EidosParastatikouId { get; set; }
    }
}
