/*
 * Shared base for KA esodon rows; the null! initializers only silence nullable warnings.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;

public class KaEsodonBasicDataDto
{
    public long ID { get; set; }
    public string KA { get; set; } = null!;
    public string AnalitikiPerigrafi { get; set; } = null!;
    public bool IsKinoumenos { get; set; }
}
