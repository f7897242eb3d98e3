/*
 * Holds a position's codes, kind, KladosId and EidikotitaId, its unit with display text, role
 * flags and the employee in it. Its validity is kept both as a chart-version range and as a date
 * range, and a null EosVersionId or Eos leaves that range open at the end.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A position (θέση) in a unit of an organisation chart, valid from one chart version to another.
/// </summary>
public class ThesiDto : EntityDto<int>
{
    public string Kodikos { get; set; }
    public string Titlos { get; set; }
    public TyposThesis? Typos { get; set; }
    public int? KladosId { get; set; }
    public int? EidikotitaId { get; set; }
    public EidosThesisEidikonTheseon? EidosThesisEidikonTheseon { get; set; }
    public int MonadaId { get; set; }
    public string MonadaDescriptionForUI { get; set; }
    public string Organogramma { get; set; }
    public int ApoVersionId { get; set; }
    public int? EosVersionId { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
    public bool Episimi { get; set; }
    public bool Airetou { get; set; }
    public bool Proistamenou { get; set; }
    public bool Epoptis { get; set; }
    public bool Desmevmeni { get; set; }
    public bool? Energi { get; set; }
    public bool? Keni { get; set; }
    /// <summary>
    /// Null unless set, so check it before reading its members.
    /// </summary>
    public ErgazomenosMinimalDto Ergazomenos { get; set; }
}
