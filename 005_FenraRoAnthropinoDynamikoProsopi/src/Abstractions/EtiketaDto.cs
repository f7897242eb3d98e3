/*
 * Entity DTO with an int key, tagged with EntityType("Etiketa"), adding a Perigrafi string.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    [EntityType("Etiketa")]
    public class EtiketaDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
    }
}
