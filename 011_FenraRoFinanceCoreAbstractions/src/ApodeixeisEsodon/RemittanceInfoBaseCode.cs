/*
 * One base code, defaulting to an empty string, with an optional amount.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class RemittanceInfoBaseCode
{
    public string Code { get; set; } = string.Empty;
    public decimal? Amount { get; set; }
}
