/*
 * Supplies list filters and print filters, the latter chosen by a TiposEggrafou, plus a boolean
 * key and label map with a flag for a null entry.
 */
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Abstractions;

public interface IListOfFilters
{
    List<KeyValuePair<object, string>> GetBooleanDatamap(bool addKeyValueForNull);
    IList<FilterCriteriaDto> GetFilters();
    IList<FilterCriteriaDto> GetPrintFilters(TiposEggrafou tiposEggrafou);
}
