/*
 * Request whose body is one XrimatikosKatalogosDto, under the property XrimatikosKatalogos.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class CreateXrimatikosKatalogosRequestExtended : Request
{
    public XrimatikosKatalogosDto XrimatikosKatalogos { get; set; }
}
