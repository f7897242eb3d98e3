/*
 * Full PinakasVathmon form, holding its VathmosDto entries and the PinakasKlimakionDto records on
 * the other side of the link.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("PinakasVathmon")]
    public class PinakasVathmonDto : PinakasVathmonBaseDto
    {
        public ICollection<VathmosDto> Vathmoi { get; set; }
        public ICollection<PinakasKlimakionDto> PinakesKlimakion { get; set; }
    }
}
