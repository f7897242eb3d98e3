namespace FenraRo.Finance.Core.Models;

/// <summary>
/// A product's data for one financial year.
/// </summary>
public class ProionEtos
{
    public Proion Proion { get; set; }
}
