/*
 * Minimal PinakasVathmon form that adds only Perigrafi to EntityDto<int>.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class PinakasVathmonBaseDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
    }
}
