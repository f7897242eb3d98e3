/*
 * Extends the basic KA esodon data with year, state, an optional account and an amount.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;

public class KAEsodonResponceEntry : KaEsodonBasicDataDto
{
    public int Etos { get; set; }
    public int KatastasiID { get; set; }
    public short? ProteinomenosGenLogariasmos { get; set; }
    public decimal Proypologisthenta { get; set; }
}
