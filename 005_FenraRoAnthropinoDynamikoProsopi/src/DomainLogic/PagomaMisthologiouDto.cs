/*
 * Holds one PagomaMisthologiou period: an Apo date with an optional Eos, independent Klimakia and
 * Vathmoi flags and Perigrafi text.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("PagomaMisthologiou")]
    public class PagomaMisthologiouDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public DateTime Apo { get; set; }
        public DateTime? Eos { get; set; }
        public bool Klimakia { get; set; }
        public bool Vathmoi { get; set; }
    }
}
