/*
 * Request body pairing one XrimatikosKatalogosEggrafhSimpleDto with the XrimatikosKatalogosId it
 * targets.
 */
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class AddXrimatikosKatalogosEggrafiRequestDto
{
    public XrimatikosKatalogosEggrafhSimpleDto Eggrafh { get; set; }
    public long XrimatikosKatalogosId { get; set; }
}
