/*
 * Filter request for a Parousies view, extending YpologismosMisthodosiasReportFormRequest with a
 * ParousiesMode, optional single-value filters and id lists. All added filters are nullable or
 * unset lists, so each is absent unless the caller fills it.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class ParousiesFormRequest : YpologismosMisthodosiasReportFormRequest
    {
        public ParousiesMode ParousiesMode { get; set; }

        public int? EidikoFiltroSelection { get; set; }

        public int? KatastasiErgazomenouId { get; set; }

        public List<int> ErgasiakesScheseis { get; set; }

        public List<int> KatastaseisParousion { get; set; }

        public List<int> TermatikaOrometrisisIds { get; set; }

		/// <summary>
		/// These nullable bools each allow null as a third value besides true and false.
		/// </summary>
		public bool? SeAdeia { get; set; }

		public bool? SeMiErgasimi { get; set; }

		public bool? EcheiArgoporia { get; set; }

		public bool? GetNewLinePerTopothetisi { get; set; }

		/// <summary>
		/// Both constructors only forward along the chain to ErgazomenosFormRequest.
		/// </summary>
		public ParousiesFormRequest() : base()
        {

        }

        public ParousiesFormRequest(OrganogrammaFiltersDto organogrammaFiltersDto) : base(organogrammaFiltersDto)
        {
        }
    }
}
