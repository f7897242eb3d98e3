/*
 * Carries the amount PosoProsEispraxi and an optional Xreoseis list of
 * XreoseisGiaEispraxhKatalogouDto items.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class EispraxiSpecificAmountRequest
{
    public decimal PosoProsEispraxi { get; set; }
    public List<XreoseisGiaEispraxhKatalogouDto>? Xreoseis { get; set; }
}
