/*
 * Attribute allowed only on fields, attaching a Perigrafi plus an optional DefaultRpt and a data
 * source given either as a Type or by name.
 */
namespace FenraRo.Finance.Core.Abstractions.Printing;

[AttributeUsage(AttributeTargets.Field)]
public class PerigrafiEktipotikouAttribute : Attribute
{
    private string _perigrafi = "";

    /// <summary>
    /// Being private, this constructor cannot be used when applying the attribute, so every usage
    /// must pass the perigrafi argument.
    /// </summary>
    private PerigrafiEktipotikouAttribute() { }

    public PerigrafiEktipotikouAttribute(string perigrafi)
    {
        _perigrafi = perigrafi;
    }

    public string Perigrafi { get => _perigrafi; set => _perigrafi = value; }

    public string? DefaultRpt { get; set; }

    public Type? DatasourceType { get; set; }

    public string? DatasourceTypeName { get; set; }
}
