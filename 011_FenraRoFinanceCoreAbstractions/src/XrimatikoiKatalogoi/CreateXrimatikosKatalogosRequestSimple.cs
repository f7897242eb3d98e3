/*
 * Request whose body is one XrimatikosKatalogosRequestSimpleDto, under XrimatikosKatalogos.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class CreateXrimatikosKatalogosRequestSimple : Request
{
    public XrimatikosKatalogosRequestSimpleDto XrimatikosKatalogos { get; set; }
}
