/*
 * Carries one IkaKadDrastiriotitasEtairias entry as a Kodikos and Perigrafi text pair, tagged
 * through EntityType.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("IkaKadDrastiriotitasEtairias")]
    public class IkaKadDrastiriotitasEtairiasDto : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }
}
