/*
 * Read-write contract for a timed entry: Ora is required, while the card number, entry kind and
 * the ErgazomenosId, KartaId and UserId links are nullable, so an entry can exist without them.
 */
using System;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public interface ITermatikoEggrafi
{
    int Id { get; set; }
    string? ArithmosKartas { get; set; }
    DateTime Ora { get; set; }
    EidosEggrafisOras? EidosEggrafisOras { get; set; }
    int? ErgazomenosId { get; set; }
    int? KartaId { get; set; }
    int? UserId { get; set; }
    int TermatikoOrometrisisId { get; set; }
    int AllisVasisId { get; set; }
    bool ChtypimaSeLathosTermatiko { get; set; }
}
