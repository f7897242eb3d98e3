/*
 * Empty abstract base that response types derive from without adding shared members.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public abstract class ProvoliMisthodosiasResponse
{
}
