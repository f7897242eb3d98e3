/*
 * Holds one ErgazomenosId with its name fields and a non-nullable Apo–Eos range. The entity type
 * is given as a literal string.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType("ErgazomenosOrioYperorias")]
public class ErgazomenosOrioYperoriasDto : EntityDto<int>
{
  public int ErgazomenosId { get; set; }
  public string Onoma { get; set; }
  public string Eponimo { get; set; }
  public string Afm { get; set; }
  public DateTime Apo { get; set; }
  public DateTime Eos { get; set; }
}
