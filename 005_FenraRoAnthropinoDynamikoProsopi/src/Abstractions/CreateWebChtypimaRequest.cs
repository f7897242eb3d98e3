/*
 * Request holding an ErgazomenosId, an EidosEggrafisOras value and a time Ora that defaults to the
 * local date and time at construction.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class CreateWebChtypimaRequest
    {
        public int ErgazomenosId { get; set; }

        public DateTime Ora { get; set; } = DateTime.Now;

        public EidosEggrafisOras EidosEggrafisOras { get; set; }
    }
}
