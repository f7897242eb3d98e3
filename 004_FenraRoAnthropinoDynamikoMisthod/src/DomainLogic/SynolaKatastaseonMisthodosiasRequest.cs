/*
 * Reuses every filter of the base request unchanged and adds no members.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SynolaKatastaseonMisthodosiasRequest : ProvoliMisthodosiasRequest
{
}
