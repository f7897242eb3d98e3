/*
 * One link row that pairs a PinakasKlimakion identifier with a PinakasVathmon identifier.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class PinakasKlimakionPinakasVathmonDto : EntityDto<int>
    {
        public int PinakasKlimakionId { get; set; }
        public int PinakasVathmonId { get; set; }
    }
}
