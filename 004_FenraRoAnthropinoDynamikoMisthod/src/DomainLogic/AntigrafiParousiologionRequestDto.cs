/*
 * Request shape that pairs a list of ParousiologiaIds with a single Etos and Minas. The list is
 * not initialised, so it stays null unless a caller sets it.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public class AntigrafiParousiologionRequestDto
  {
    public List<int> ParousiologiaIds { get; set; }
    public int Etos { get; set; }
    public int Minas { get; set; }
  }
}
