/*
 * Wraps an EidosSymvasisStoicheioMisthodosiasListDto row with an IsSelected flag kept outside the
 * DTO.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.ViewModels;

public class EidosSymvasisStoicheioMisthodosiasViewModel
{
	public bool IsSelected { get; set; }
	public EidosSymvasisStoicheioMisthodosiasListDto Model { get; set; }
}
