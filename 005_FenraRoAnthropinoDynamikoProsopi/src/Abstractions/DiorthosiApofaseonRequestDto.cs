/*
 * Wraps a list of ErgazomenosApofasiToKeepDto entries; the list is null unless assigned.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class DiorthosiApofaseonRequestDto
    {
        public List<ErgazomenosApofasiToKeepDto> ErgazomenoiApofasiToKeep { get; set; }
    }
}
