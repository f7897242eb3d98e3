/*
 * Adds no members to ErgazomenosFormRequest; its three constructors pass straight through to the
 * matching base constructors, taking nothing, a SubsetRequest or an OrganogrammaFiltersDto.
 * ParousiesFormRequest and YpologismosProsopikouFormRequest derive from it.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class YpologismosMisthodosiasReportFormRequest : ErgazomenosFormRequest
    {
        public YpologismosMisthodosiasReportFormRequest() : base()
        {

        }

        public YpologismosMisthodosiasReportFormRequest(SubsetRequest subsetRequest) : base(subsetRequest)
        {
        }

        public YpologismosMisthodosiasReportFormRequest(OrganogrammaFiltersDto organogrammaFiltersDto) : base(organogrammaFiltersDto)
        {

        }
    }
}
