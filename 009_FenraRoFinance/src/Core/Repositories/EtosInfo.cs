/*
 * Plain data holder pairing an integer EtosId with an optional Etos string.
 */
namespace FenraRo.Finance.Core.Repositories;

public class EtosInfo
{
    public int EtosId { get; set; }
    public string? Etos { get; set; }
}
