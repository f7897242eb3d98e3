/*
 * Adds display fields and derived minute figures to the base record: the counted entry time, the
 * exit time, and the shortfall, excess and late minutes. Each is computed on every read from base
 * properties and the tolerance settings declared further down. Those settings must be filled
 * before the getters are read, because unset ints count as zero and unset flags as false.
 */
using System.Text;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.Dedoulevmeno)]
public class DedoulevmenoListDto : DedoulevmenoBaseDto
{
  /// <summary>
  /// Starts from the Katastasi enum description and appends the leave marker whenever
  /// AitisiAdeiasId is set.
  /// </summary>
  public string KatastasiDescription
  {
    get
    {
      var description =
        new StringBuilder(Katastasi.GetDescription());
      if (AitisiAdeiasId is not null)
        description.Append(" (Άδεια)");
      return description.ToString();
    }
  }

  public string ErgazomenosOnoma { get; set; }
  public string ErgazomenosEponimo { get; set; }
  public string ErgazomenosAfm { get; set; }
  public string ErgazomenosFullPerigrafi { get; set; }
  public string AitisiAdeiasPerigrafi { get; set; }
  public int LeptaOligooronAdeion { get; set; }

  /// <summary>
  /// Delegates to OrometrisiExtensions with this record and the minutes-before-start setting.
  /// Exodos depends on the result.
  /// </summary>
  public DateTime? OraEisodouPouMetraeiStaDedoulevmena =>
    OrometrisiExtensions.GetOraEisodouPouMetraeiStaDedoulevmena(this, LeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena);

  /// <summary>
  /// Null when there is no counted entry time, or for a MonoChtypima record with zero worked
  /// minutes. Otherwise it is the entry time plus DedoulevmenaLepta, e.g. 08:00 plus 480 gives
  /// 16:00.
  /// </summary>
  public DateTime? Exodos =>
    OraEisodouPouMetraeiStaDedoulevmena is null
      ? null
      : Katastasi is
        KatastasiParousiasErgazomenou.MonoChtypima &&
        DedoulevmenaLepta == 0
          ? null
          : OraEisodouPouMetraeiStaDedoulevmena.Value.AddMinutes(DedoulevmenaLepta);

  /// <summary>
  /// When the cumulative tolerance flag is set, positive worked minutes get LeptaOriouAnochis added
  /// before the comparison. Zero or negative values are used as they are. E.g. with expected 480,
  /// worked 465 and tolerance 10: with the flag, 465 becomes 475 and the result is 5; without it
  /// the result is 15.
  /// </summary>
  public int LeptaΕllipisErgasias
  {
    get
    {
      var dedoulevmenaLeptaXorisAnochi = YpologismosAnochisParousiasGinetaiAthroistikaMeToOrio
        ? DedoulevmenaLepta + LeptaOriouAnochis
        : DedoulevmenaLepta;

      var dedoulevmenaLepta = DedoulevmenaLepta > 0
        ? dedoulevmenaLeptaXorisAnochi
        : DedoulevmenaLepta;

      if (dedoulevmenaLepta < LeptaProvlepomenisErgasias)
        return LeptaProvlepomenisErgasias - dedoulevmenaLepta;

      return 0;
    }
  }

  /// <summary>
  /// Mirrors the shortfall, but with the flag set the tolerance is subtracted from positive worked
  /// minutes. E.g. with expected 480, worked 500 and tolerance 10, the result is 490-480=10.
  /// </summary>
  public int LeptaPleonazousasErgasias
  {
    get
    {
      var dedoulevmenaLeptaXorisAnochi = YpologismosAnochisParousiasGinetaiAthroistikaMeToOrio
        ? DedoulevmenaLepta - LeptaOriouAnochis
        : DedoulevmenaLepta;

      var dedoulevmenaLepta = DedoulevmenaLepta > 0
        ? dedoulevmenaLeptaXorisAnochi
        : DedoulevmenaLepta;

      if (dedoulevmenaLepta > LeptaProvlepomenisErgasias)
        return dedoulevmenaLepta - LeptaProvlepomenisErgasias;

      return 0;
    }
  }

  public int LeptaArgoporias
  {
    get
    {
      if (ProvlepomeniEisodos == null || Eisodos == null)
        return 0;

      // Only TimeOfDay is compared, so the date parts are ignored. The cast drops partial minutes,
      // and an entry earlier than expected gives 0.
      var argoporiaLepta = (int)(Eisodos.Value.TimeOfDay - ProvlepomeniEisodos.Value.TimeOfDay).TotalMinutes;
      var argoporia = argoporiaLepta > 0 ? argoporiaLepta : 0;

      //An argoporia
      if (!YpologismosArgoporiasGinetaiAthroistikaMeToOrio && argoporia > LeptaOriouArgoporias)
        argoporia -= LeptaOriouArgoporias;

      // Without the cumulative flag, lateness above the threshold is reduced by the threshold,
      // e.g. 20 with threshold 15 gives 5. At or below the threshold, or with the flag set, it is
      // returned unchanged.
      return argoporia;
    }
  }

  public bool EinaiProvlimatiko
  {
    get
    {
      // && binds tighter than ||, so the expected-minutes check applies only to Apon.
      // MonoChtypima, PleonazousaErgasia and ΕllipisErgasia are flagged unconditionally.
      if (Katastasi is KatastasiParousiasErgazomenou.Apon && LeptaProvlepomenisErgasias > 0 ||
          Katastasi is KatastasiParousiasErgazomenou.MonoChtypima or
          KatastasiParousiasErgazomenou.PleonazousaErgasia or
          KatastasiParousiasErgazomenou.ΕllipisErgasia)
        return true;

      return false;
    }
  }

  /// <summary>
  /// Read by the shortfall, excess and lateness getters. When left unset they count as 0 and false.
  /// </summary>
  public int LeptaOriouAnochis { get; set; }
  public bool YpologismosAnochisParousiasGinetaiAthroistikaMeToOrio { get; set; }
  public int LeptaOriouArgoporias { get; set; }
  public bool YpologismosArgoporiasGinetaiAthroistikaMeToOrio { get; set; }
  public int LeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena { get; set; }

  /// <summary>
  /// The worked-time list's filters, sent by these names: the attendance mode and the date range.
  /// </summary>
  public ProsopikoApp.DataModel.ParousiesMode ParousiesMode { get; set; }
  public DateTime? Apo { get; set; }
  public DateTime? Eos { get; set; }
}
