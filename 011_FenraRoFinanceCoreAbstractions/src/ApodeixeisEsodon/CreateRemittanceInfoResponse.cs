/*
 * Response with two separate lists, DiasItems and EltaItems, matching the two flags on the
 * request; both start empty, while each item's BaseCode and RemittanceInfo stay null until set.
 */
using FenraRo.Core.Models;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class CreateRemittanceInfoResponseDto : IDto
{
    public List<CreateRemittanceInfoItem> DiasItems { get; set; } = new();
    public List<CreateRemittanceInfoItem> EltaItems { get; set; } = new();
}

public class CreateRemittanceInfoItem
{
    public string BaseCode { get; set; }
    public string RemittanceInfo { get; set; }
}
