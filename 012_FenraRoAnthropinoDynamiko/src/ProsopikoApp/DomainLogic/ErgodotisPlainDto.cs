/*
 * Flat record keyed by Id that refers to its organogram only through the integer OrganogrammaId,
 * with no nested objects.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErgodotisPlainDto
    {
        public int Id { get; set; }

        public string Perigrafi { get; set; }

        public EidosErgodoti EidosErgodoti { get; set; }

        public int OrganogrammaId { get; set; }
    }

}
