/*
 * Adds to MonadaBaseDto a unit's codes, its kind, its chart and version, status flags, and address
 * and contact fields. The kind and the chart appear both as ids and as display text, and nothing
 * here keeps each pair in step.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A unit (μονάδα) of an organisation chart with its contact details.
/// </summary>
public class MonadaDto : MonadaBaseDto
{
    public string Kodikos { get; set; }
    public string Diakritiko { get; set; }
    public string Arithmos { get; set; }
    public string Armodiotites { get; set; }
    public int EidosMonadasId { get; set; }
    public string EidosMonadas { get; set; }
    public int? AutodioikisiId { get; set; }
    public int OrganogrammaId { get; set; }
    public int OrganogrammaVersionId { get; set; }
    public string Organogramma { get; set; }
    public bool Episimi { get; set; }
    /// <summary>
    /// Nullable, unlike Episimi, so Energi can also be unknown.
    /// </summary>
    public bool? Energi { get; set; }
    public string Odos { get; set; }
    public string TK { get; set; }
    public string Periochi { get; set; }
    public string Stathero { get; set; }
    public string Kinito { get; set; }
    public string Fax { get; set; }
    public string Email { get; set; }
    public string Scholio { get; set; }
}
