/*
 * Names a single unit by MonadaId, which is 0 if never set.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class GoneisMonadasRequest
{
    public int MonadaId { get; set; }
}
