/*
 * An int-keyed record with a description, BIC and IBAN code strings, and one boolean flag.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.Trapeza)]
public class TrapezaDto : EntityDto<int>
{
  public string Perigrafi { get; set; }
  public string BIC { get; set; }
  public string KodikosIBAN { get; set; }

  public bool EinaiTrapezaPouDexeteEap { get; set; }
}
