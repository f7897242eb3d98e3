using FenraRo.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace FenraRo.Core.Models.Http;

/// <summary>
/// Uses object as the mapped type when no separate response type is needed.
/// </summary>
public class FilteredSortedQueryable<T> : FilteredSortedQueryable<T, object>
{
}

/// <summary>
/// Reseved for Datatables
/// Use subset scheme when implementing a new subset reader
/// </summary>
public class FilteredSortedQueryable<T, R>
{
    public int TotalRecords { get; set; }
    public int TotalDisplayRecords { get; set; }
    public List<SumColumnResults> SumColumnResults { get; set; }

    /// <summary>
    /// Main queryable
    /// </summary>
    public IQueryable<T> Queryable { get; set; }

    /// <summary>
    /// For mapping the Queryable (used in eg. DataTables)
    /// </summary>
    public IQueryable<R> ResponceQueryable { get; set; }
}
