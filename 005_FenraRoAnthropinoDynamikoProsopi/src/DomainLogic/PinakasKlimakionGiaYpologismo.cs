/*
 * Extends the base with the PinakasVathmonBaseDto entries linked to this PinakasKlimakion, without
 * the version objects.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class PinakasKlimakionGiaYpologismo : PinakasKlimakionBaseDto
    {
        public ICollection<PinakasVathmonBaseDto> PinakesVathmon { get; set; }
    }
}
