/*
 * An EntityDto<int> carrying just one Perigrafi text.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class TomeasDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
}
