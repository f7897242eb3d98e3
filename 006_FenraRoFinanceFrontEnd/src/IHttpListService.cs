/*
 * Contract for generic list pages. It fetches a paged and sorted subset from a SubsetRequest,
 * supplies filter criteria (with or without preset filters) and column orderings, and builds the
 * two menus from whether any item is selected.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IHttpListService<T>
{
    Task<Subset<T>> PagedAndSorted(SubsetRequest subset);

    Task<ICollection<FilterCriteriaDto>> DynamicFilters();

    Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters);

    Task<ICollection<string>> GetColumnOrderings();

    List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected);
    List<MenuItem> GetEktyposeisMenu(bool anyItemSelected);
}
