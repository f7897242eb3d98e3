/*
 * Data carrier for a Proion, including a computed display label.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta;

public class ProionDto
{
    public int Id { get; set; }

    public string Perigrafi { get; set; }

    public string? Kodikos { get; set; }

    public string Cpv { get; set; }

    public string? MonadaMetrisis { get; set; }

    public decimal TimiMonadas { get; set; }

    public decimal PosostoFpa { get; set; }

    public int? XarakthrismosId { get; set; }

    /// <summary>
    /// Recomputed on each read by joining Kodikos and Perigrafi with " - "; a null Kodikos
    /// concatenates as empty, so null and "Chair" give " - Chair".
    /// </summary>
    public string KodikosPerigrafiCombined => Kodikos + " - " + Perigrafi;

    public long? KaEsodonId { get; set; }
}
