/*
 * Holds this component part's filter and paging state, each starting as a new non-null object.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosProsopikouDetail : ComponentBase, IAsyncDisposable
{
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();
    /// <summary>
    /// Starts as its own instance, separate from OrganogrammaFilters.
    /// </summary>
    public OrganogrammaFiltersDto OrganogrammaListFilters { get; set; } = new OrganogrammaFiltersDto();

    /// <summary>
    /// Starts at index 0 with 10 items and empty, not null, sort and filter lists.
    /// </summary>
    private SubsetRequest SubsetRequest { get; set; } = new SubsetRequest
        { StartIndex = 0, Length = 10, Sorts = new List<PropertySort>(), Filters = new List<PropertyFilter>() };
}
