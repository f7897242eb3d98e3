/*
 * Subset request scoped to a single DinamikiProvoli by id.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class DinamikiProvoliSubsetRequest : SubsetRequest
    {
        public int DinamikiProvoliId { get; set; }
    }
}
