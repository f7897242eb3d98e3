/*
 * Adds a collection of XrimatikosKatalogosEggrafhSimpleDto entries, Eggrafes, to the
 * XrimatikosKatalogosSimpleDto fields.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosRequestSimpleDto : XrimatikosKatalogosSimpleDto
    {
        public ICollection<XrimatikosKatalogosEggrafhSimpleDto> Eggrafes { get; set; }
    }
}
