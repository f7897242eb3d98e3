/*
 * Declares two filter request types. One adds three optional ids to the shared filter base, and
 * the other reuses the employee filter from the personnel module without adding any state of its
 * own.
 */
#nullable disable
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DiakopiMisthodosiasFormRequest : AbstractFiltersFormRequest
    {
        public int? ErgazomenosId { get; set; }
        public int? YpologismosMisthodosiasErgazomenosId { get; set; }
        public int? ApochorisiId { get; set; }
    }

    public class ErgazomenosMisthodosiaFormRequest : ErgazomenosProsopikoFormRequest
    {
        public ErgazomenosMisthodosiaFormRequest()
        {
        }

        /// <summary>
        /// Passes the given OrganogrammaFiltersDto straight to the base constructor.
        /// </summary>
        public ErgazomenosMisthodosiaFormRequest(OrganogrammaFiltersDto OrganogrammaFiltersDto) : base(OrganogrammaFiltersDto)
        {
        }
    }
}
