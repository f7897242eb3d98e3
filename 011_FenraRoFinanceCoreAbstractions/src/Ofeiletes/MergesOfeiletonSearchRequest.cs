/*
 * Search filter for merges where every field is nullable, and MergeDateFrom and MergeDateTo each
 * bound one end of a date range.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class MergesOfeiletonSearchRequest
    {
        public long? SourceOfeilethsId { get; set; }
        public long? DestinationOfeilethsId { get; set; }
        public System.DateTime? MergeDateFrom { get; set; }
        public System.DateTime? MergeDateTo { get; set; }
    }
}
