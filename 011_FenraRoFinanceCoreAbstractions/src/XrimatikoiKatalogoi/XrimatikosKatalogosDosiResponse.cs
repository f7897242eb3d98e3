/*
 * Wraps a single XrimatikosKatalogosDosiDto in Response; Dosi stays null until assigned.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosDosiResponse : Response
    {
        public XrimatikosKatalogosDosiDto Dosi { get; set; }
    }
}
