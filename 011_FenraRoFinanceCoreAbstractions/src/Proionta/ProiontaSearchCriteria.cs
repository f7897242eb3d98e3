/*
 * Implements IProiontaSearchCriteria with every field nullable, so each criterion can be left
 * null; how a null criterion is applied is decided by the consumer.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta
{
    public class ProiontaSearchCriteria : IProiontaSearchCriteria
    {
        public int? XaraktirismosId { get; set; }
        public string? Kodikos { get; set; }
        public string? Cpv { get; set; }
        public string? Perigrafi { get; set; }
        public bool? IsEsoda { get; set; }
        public bool? IsExoda { get; set; }
        public bool? IsEikoniko { get; set; }
    }
}
