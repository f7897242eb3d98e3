/*
 * Groups a SistimaCode with nullable MaxAlisVasisId and LastEggrafiTimeStamp values.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class SistimaDbInfo
{
  public string SistimaCode { get; set; }
  public int? MaxAlisVasisId { get; set; }
  public DateTime? LastEggrafiTimeStamp { get; set; }
}
