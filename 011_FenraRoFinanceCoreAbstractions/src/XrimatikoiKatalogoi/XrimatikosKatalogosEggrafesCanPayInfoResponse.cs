/*
 * Response carrying the CanPay result for each entry. The parameterless constructor starts with an
 * empty list. The other stores the given sequence by reference without copying, so a null argument
 * leaves the property null.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class XrimatikosKatalogosEggrafesCanPayInfoResponse : Response
{
    public XrimatikosKatalogosEggrafesCanPayInfoResponse()
    {
        XrimatikosKatalogosEggrafesCanPayInfo = new List<XrimatikosKatalogosEggrafhCanPayInfoDto>();
    }

    public XrimatikosKatalogosEggrafesCanPayInfoResponse(IEnumerable<XrimatikosKatalogosEggrafhCanPayInfoDto> xrimatikosKatalogosEggrafesCanPayInfo)
    {
        XrimatikosKatalogosEggrafesCanPayInfo = xrimatikosKatalogosEggrafesCanPayInfo;
    }

    public IEnumerable<XrimatikosKatalogosEggrafhCanPayInfoDto> XrimatikosKatalogosEggrafesCanPayInfo { get; set; }
}
