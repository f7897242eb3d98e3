/*
 * Pairs a SymvasiDto with one StoicheiaSymvasisDto and builds a key and a date label from them.
 */
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class SymvasiMeStoicheioDto
{
  public SymvasiDto Symvasi { get; set; }
  public StoicheiaSymvasisDto StoicheioSymvasis { get; set; }

  /// <summary>
  /// Builds "SymvasiId_StoicheioId". A fresh Guid replaces whichever side is null, and the whole
  /// key is a fresh Guid when both are null, so such keys differ on every read.
  /// </summary>
  public string UniqueId =>
    Symvasi == null && StoicheioSymvasis == null
      ? Guid.NewGuid().ToString()
      : $"{Symvasi?.Id.ToString() ?? Guid.NewGuid().ToString()}_{StoicheioSymvasis?.Id.ToString() ?? Guid.NewGuid().ToString()}";

  /// <summary>
  /// Concatenates, where present, the SchesiErgasias description, the Apo date followed by " - ",
  /// and Eos, with both dates formatted dd/MM/yyyy and no separator after the description.
  /// </summary>
  public string DatesDescription
  {
    get
    {
      var datesDescriptionBuilder = new StringBuilder();
      if (Symvasi != null)
        datesDescriptionBuilder.Append($"{Symvasi.EidosSymvasisSchesiErgasias.GetDescription()}");
      if (StoicheioSymvasis != null)
        datesDescriptionBuilder.Append($"{StoicheioSymvasis.Apo.ToString("dd/MM/yyyy")} - ");
      if (Symvasi?.Eos != null)
        datesDescriptionBuilder.Append($"{Symvasi.Eos.Value.ToString("dd/MM/yyyy")}");

      return datesDescriptionBuilder.ToString();
    }
  }
}
