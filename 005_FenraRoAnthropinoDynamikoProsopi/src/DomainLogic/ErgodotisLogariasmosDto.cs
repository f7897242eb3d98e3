/*
 * Holds one ErgodotisLogariasmos tied to an Ergodotis by ErgodotisId, with Iban text and a
 * TrapezaId whose Perigrafi and Bic text travel beside it.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgodotisLogariasmos")]
    public class ErgodotisLogariasmosDto : EntityDto<int>
    {
        public bool IsProepilegmenos { get; set; }
        public string? Perigrafi { get; set; }
        public string Iban { get; set; }
        public int ErgodotisId { get; set; }
        public int TrapezaId { get; set; }
        public string TrapezaPerigrafi { get; set; }
        public string TrapezaBic { get; set; }
        /// <summary>
        /// New instances start active. IsProepilegmenos starts false.
        /// </summary>
        public bool IsEnergos { get; set; } = true;
    }
}
