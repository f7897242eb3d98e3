/*
 * Links one AitisiAdeiasEgkrisiRithmisi to an optional AforaMonadaId with its description, plus
 * the AforaProistamenoMonadas flag.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeiasEgkrisiRithmisiMonades")]
    public class AitisiAdeiasEgkrisiRithmisiMonadesDto: EntityDto<int>
    {
        public int AitisiAdeiasEgkrisiRithmisiId { get; set; }
        public int? AforaMonadaId { get; set; }
        public string? AforaMonadaPerigrafi { get; set; }
        public bool AforaProistamenoMonadas { get; set; }
    }
}
