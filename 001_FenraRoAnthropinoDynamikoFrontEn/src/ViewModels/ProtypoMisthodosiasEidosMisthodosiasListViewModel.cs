/*
 * Wraps a list DTO with two id-name pair lists, both created empty so callers can add items
 * without null checks; Model itself starts null.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.ViewModels;
public class ProtypoMisthodosiasEidosMisthodosiasListViewModel
{
    public ProtypoMisthodosiasEidosMisthodosiasListDto Model { get; set; }
    public List<Pair<int, string>> EidiMisthodosias { get; set; } = new();
    public List<Pair<int, string>> AntigrafomenaEidiMisthodosias { get; set; } = new();
}
