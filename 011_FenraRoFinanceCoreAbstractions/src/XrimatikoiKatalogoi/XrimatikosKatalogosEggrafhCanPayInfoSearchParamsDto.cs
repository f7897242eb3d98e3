/*
 * Wraps the entry ids to check. The parameterless constructor starts an empty list, while the
 * other keeps the list passed in, even when it is null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class XrimatikosKatalogosEggrafhCanPayInfoSearchParamsDto
{
    public XrimatikosKatalogosEggrafhCanPayInfoSearchParamsDto()
    {
        XkeIds = new List<long>();
    }

    public XrimatikosKatalogosEggrafhCanPayInfoSearchParamsDto(IList<long> xkeIds)
    {
        XkeIds = xkeIds;
    }

    public IList<long> XkeIds { get; set; }
}
