/*
 * Batch request for TranslateAsync; each RemittanceInfo has a code, an optional amount and an
 * optional transaction date.
 */
using System;
using Newtonsoft.Json;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class RemittanceInfoTranslationRequest
{
    public RemittanceInfo[]? RemittanceInfo { get; set; }
}

public class RemittanceInfo
{
    public string? Code { get; set; }

    public decimal? Amount { get; set; }

    /// <summary>
    /// Ammount only forwards to Amount and is JsonIgnore'd, so Newtonsoft writes the value once,
    /// under Amount.
    /// </summary>
    [Obsolete("use Amount instead")]
    [JsonIgnore]
    public decimal? Ammount
    {
        get => Amount;
        set => Amount = value;
    }

    public DateTime? TransactionDate { get; set; }
}
