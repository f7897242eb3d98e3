/*
 * Wraps XrimatikosKatalogosEggrafhInfoDto rows in Response, starting from an empty list so the
 * property is non-null after construction.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesInfoListResponse : Response
    {
        public XrimatikosKatalogosEggrafesInfoListResponse()
        {
            XrimatikosKatalogosEggrafesInfo = new List<XrimatikosKatalogosEggrafhInfoDto>();
        }


        public IEnumerable<XrimatikosKatalogosEggrafhInfoDto> XrimatikosKatalogosEggrafesInfo { get; set; }
    }
}
