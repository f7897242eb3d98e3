/*
 * Request for a MonadaId over an Apo to Eos date range; Ifistamenes defaults to true unless set
 * otherwise.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class GetPosostaApousionMonadasRequest
    {
        public int MonadaId { get; set; }

        public DateTime Apo { get; set; }

        public DateTime Eos { get; set; }

        public bool Ifistamenes { get; set; } = true;
    }
}
