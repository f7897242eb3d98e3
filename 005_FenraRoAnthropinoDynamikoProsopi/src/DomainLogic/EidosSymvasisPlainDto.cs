/*
 * A bare Id and Perigrafi pair, with no entity-type attribute or base class.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class EidosSymvasisPlainDto
{
  public int Id { get; set; }

  public string Perigrafi { get; set; }
}
