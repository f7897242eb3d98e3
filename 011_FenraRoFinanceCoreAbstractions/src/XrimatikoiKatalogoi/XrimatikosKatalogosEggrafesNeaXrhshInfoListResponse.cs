/*
 * Keys XrimatikosKatalogosEggrafesNeaXrhshInfoDto by long in a dictionary that starts empty. Add
 * throws on a repeated key, while the indexer overwrites the existing entry.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesNeaXrhshInfoListResponse : Response
    {

        public XrimatikosKatalogosEggrafesNeaXrhshInfoListResponse()
        {
            Eggrafes = new Dictionary<long, XrimatikosKatalogosEggrafesNeaXrhshInfoDto>();
        }

        public IDictionary<long, XrimatikosKatalogosEggrafesNeaXrhshInfoDto> Eggrafes { get; set; }
    }
}
