/*
 * Plain data holder for a protocol number, its optional date and an IsAuto flag.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.Abstractions.DataModel
{
  public class ProtocolInfo
  {
    public string Arithmos { get; set; }
    public DateTime? Imeromninia { get; set; }
    public bool IsAuto { get; set; }
  }
}
