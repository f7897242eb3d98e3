/*
 * Request whose check date defaults to local now at construction; HrAppId is optional, and the
 * type-id list starts empty rather than null.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class GetEkkremotitesRequest
    {
        public DateTime ImerominiaElegxou { get; set; } = DateTime.Now;

        public int? HrAppId { get; set; }

        public List<int> EkkremotitasDomainTypeIds { get; set; } = new List<int>();
    }
}
