/*
 * The smallest unit shape, a Titlos over EntityDto<int>; MonadaDto extends it.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class MonadaBaseDto : EntityDto<int>
{
    public string Titlos { get; set; }
}
