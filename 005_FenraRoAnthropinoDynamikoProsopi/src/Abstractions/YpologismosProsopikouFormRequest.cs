/*
 * Filter request over YpologismosProsopikou records, extending
 * YpologismosMisthodosiasReportFormRequest with many optional fields, mostly pairs of lower and
 * upper bounds on one date each. Since every field is nullable or an unset list, each bound and
 * filter can be given on its own. It declares no constructors, so only the parameterless base
 * constructor is reachable, and the base constructors taking a SubsetRequest or
 * OrganogrammaFiltersDto are not available through this type.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
	public class YpologismosProsopikouFormRequest : YpologismosMisthodosiasReportFormRequest
	{
		/// <summary>
		/// Optional single ids; ErgazomenosId here is one int, unlike the list in
		/// YpiresiakesMetavolesFormRequest.
		/// </summary>
		public int? YpologismosProsopikouId { get; set; }

		public DateTime? ImerominiaYpologismou { get; set; }

		public int? ErgazomenosId { get; set; }

		/// <summary>
		/// Nullable, so null is a third value besides true and false.
		/// </summary>
		public bool? MeSfalma { get; set; }

		/// <summary>
		/// Each Apo/Eos pair below bounds one date; the two bounds are independent, so either side
		/// can be left open and nothing orders them.
		/// </summary>
		public DateTime? RangeApoImerominiaEpomenouVathmou { get; set; }

		public DateTime? RangeEosImerominiaEpomenouVathmou { get; set; }

		public DateTime? RangeApoImerominiaLipsiProtinomenouVathmou { get; set; }

		public DateTime? RangeEosImerominiaLipsiProtinomenouVathmou { get; set; }

		public DateTime? RangeApoImerominiaEpomenouKlimakiou { get; set; }

		public DateTime? RangeEosImerominiaEpomenouKlimakiou { get; set; }

		public DateTime? RangeApoImerominiaLipsiKlimakiou { get; set; }

		public DateTime? RangeEosImerominiaLipsiKlimakiou { get; set; }

        /// <summary>
        /// These pairs use Apo/Eos as a prefix rather than the Range prefix but follow the same
        /// lower and upper bound pattern.
        /// </summary>
        public DateTime? ApoPragmatikiImerominiaLipsiVathmou { get; set; }

        public DateTime? EosPragmatikiImerominiaLipsiVathmou { get; set; }

        public DateTime? ApoPragmatikiImerominiaLipsiKlimakiou { get; set; }

        public DateTime? EosPragmatikiImerominiaLipsiKlimakiou { get; set; }

        public DateTime? RangeApoImerominiaAnagnorisisProypiresias { get; set; }

        public DateTime? RangeEosImerominiaAnagnorisisProypiresias { get; set; }

        public DateTime? RangeApoImerominiaApoktisisTitlouSpoudon { get; set; }

        public DateTime? RangeEosImerominiaApoktisisTitlouSpoudon { get; set; }

        /// <summary>
        /// List filter, null unless assigned.
        /// </summary>
        public List<int> EidosSymvasis { get; set; }

        /// <summary>
        /// Four optional int filters whose values are read by whatever code consumes this request.
        /// </summary>
        public int? DiaforesKlimakiaVathmoi { get; set; }

        public int? ApofaseisKlimakiaVathmoi { get; set; }

        public int? LogosApoktisisKlimakiou { get; set; }

        public int? LogosApoktisisProteinomenouVathmou { get; set; }
    }
}
