/*
 * Stores one total in LeptaYperorias and exposes it split into whole hours and a remainder through
 * two view properties.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.ErgazomenosOrioYperoriasAnaEidos)]
public class ErgazomenosOrioYperoriasAnaEidosDto : EntityDto<int>
{
  public int LeptaYperorias { get; set; }
  public int EidosYperoriasId { get; set; }
  public int ErgazomenosOrioYperoriasId { get; set; }
  public string EidosYperoriasPerigrafi { get; set; }
  public TyposYperorias EidosYperoriasTyposYperorias { get; set; }
  public int OresYperoriasView
  {
    get => LeptaYperorias / 60;
    // Each setter rebuilds the total from the other part. E.g. with a total of 125, setting hours
    // to 3 keeps the remainder 5 and gives 3*60+5 = 185.
    set => LeptaYperorias = value * 60 + LeptaYperoriasView;
  }
  public int LeptaYperoriasView
  {
    get => LeptaYperorias % 60;
    set => LeptaYperorias = OresYperoriasView * 60 + value;
  }
}
