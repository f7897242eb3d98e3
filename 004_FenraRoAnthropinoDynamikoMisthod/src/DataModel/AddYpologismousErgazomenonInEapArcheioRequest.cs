/*
 * Request body carrying one EapArcheioId together with the list of YpologismoiMisthodosiasIds sent
 * with it.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class AddYpologismousErgazomenonInEapArcheioRequest
    {
        public int EapArcheioId { get; set; }
        public List<int> YpologismoiMisthodosiasIds { get; set; }
    }
}
