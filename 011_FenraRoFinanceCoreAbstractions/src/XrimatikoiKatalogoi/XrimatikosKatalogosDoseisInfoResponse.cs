/*
 * Wraps a sequence of XrimatikosKatalogosDoseisInfoDto in Response. The constructor starts it as
 * an empty list, so callers can enumerate it without a null check.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDoseisInfoResponse : Response
    {

        public XrimatikosKatalogosDoseisInfoResponse()
        {
            XrimatikosKatalogosDoseisInfo = new List<XrimatikosKatalogosDoseisInfoDto>();
        }
        public IEnumerable<XrimatikosKatalogosDoseisInfoDto> XrimatikosKatalogosDoseisInfo { get; set; }
    }
}
