/*
 * One entry: for an ErgazomenosId and KlimakioId, the ApofasiToKeepId chosen among its decisions.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class ErgazomenosApofasiToKeepDto
    {
        public int ErgazomenosId { get; set; }

        public int KlimakioId { get; set; }

        public int ApofasiToKeepId { get; set; }
    }
}
