/*
 * Unit kind: a Perigrafi text and an integer Ierarchia over EntityDto<int>.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class EidosMonadasDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
    public int Ierarchia { get; set; }
}
