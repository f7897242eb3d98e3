/*
 * Response holding a dictionary keyed by long. The constructor creates an empty Dictionary, so
 * adding the same key twice with Add throws.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class DoseisXrimatikouKatalogouNeaXrhshInfoListResponse : Response
{
    public DoseisXrimatikouKatalogouNeaXrhshInfoListResponse()
    {
        Doseis = new Dictionary<long, DosiXrimatikouKatalogouNeaXrhshInfoDto>();
    }
    public IDictionary<long, DosiXrimatikouKatalogouNeaXrhshInfoDto> Doseis { get; set; }
}
