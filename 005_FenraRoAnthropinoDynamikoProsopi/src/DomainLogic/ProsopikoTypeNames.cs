/*
 * Holds the staff entity-type names as compile-time string constants, so they can be passed as
 * attribute arguments such as EntityType on the DTOs, since attribute arguments must be constants.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// Names of the staff entities that the DTOs map to through their EntityType attribute.
/// </summary>
public static class ProsopikoTypeNames
{
  /// <summary>
  /// nameof makes each value equal to its own identifier, so renaming a constant also changes its
  /// string, and anything matched against the old name stops matching.
  /// </summary>
  public const string AitiologiaProypiresias = nameof(AitiologiaProypiresias);
  public const string Dedoulevmeno = nameof(Dedoulevmeno);
  public const string EidosSymvasis = nameof(EidosSymvasis);
  public const string ErgazomenosKartaOrometrisis = nameof(ErgazomenosKartaOrometrisis);
  public const string ErgazomenosOrioYperoriasAnaEidos = nameof(ErgazomenosOrioYperoriasAnaEidos);
  public const string StoicheiaSymvasis = nameof(StoicheiaSymvasis);
  public const string Symvasi = nameof(Symvasi);
  public const string TermatikoEggrafi = nameof(TermatikoEggrafi);
  public const string TermatikoKarta = nameof(TermatikoKarta);
  public const string TermatikoOrometrisis = nameof(TermatikoOrometrisis);
  public const string TileErgasia = nameof(TileErgasia);
  public const string Trapeza = nameof(Trapeza);
  public const string YgeionomikiEpitropi = nameof(YgeionomikiEpitropi);
}
