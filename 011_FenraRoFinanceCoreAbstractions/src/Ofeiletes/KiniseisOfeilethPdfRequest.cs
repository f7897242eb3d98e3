/*
 * Options for a PDF listing: an optional DateEos cut-off, nullable include, sort and empty-output
 * switches, and a MessageForNoKiniseis text.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class KiniseisOfeilethPdfRequest
    {
        /// <summary>
        /// Every member is nullable, so the consumer must pick its own default for each unset
        /// value.
        /// </summary>
        public DateTime? DateEos { get; set; }
        public bool? IncludeOikothen { get; set; }
        public bool? IncludeParastatikaEsodon { get; set; }
        public bool? IncludeTriplotipaApefthiasEispraksis { get; set; }
        public bool? SortByDate { get; set; }
        public bool? EmfanisiMidenikonSeKeniEktyposi { get; set; }
        public string MessageForNoKiniseis { get; set; }
    }
}
