/*
 * Links an Ergodotis to an IkaKad entry by their two identifiers, and carries that entry's Kodikos
 * and Perigrafi text alongside.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("IkaKadErgodotis")]
    public class IkaKadErgodotisDto : EntityDto<int>
    {
        public int IkaKadId { get; set; }
        public string IkaKadKodikos { get; set; }
        public string IkaKadPerigrafi { get; set; }
        public int ErgodotisId { get; set; }
    }
}
