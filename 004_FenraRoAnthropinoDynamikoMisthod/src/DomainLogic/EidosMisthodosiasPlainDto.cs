/*
 * A plain pair of a string Id and a Perigrafi text, with no base class and no validation.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EidosMisthodosiasPlainDto
{
    public string Id { get; set; }
    public string Perigrafi { get; set; }
}
