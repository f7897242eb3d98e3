/*
 * Adds Completed and Skipped maps, from a long key to a list of strings, to Response. Both stay
 * null until set.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class UpdateLixiEggrafonKatalogouResponse : Response
    {
        public Dictionary<long, List<string>> Completed { get; set; }

        public Dictionary<long, List<string>> Skipped { get; set; }
    }
}
