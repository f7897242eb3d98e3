/*
 * Paging request for searches: Start offset and Length, per-column search values, sort orders and
 * the columns to total.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Core.Models;

public class SearchPagingDto
{
    public int Start { get; set; }
    public int Length { get; set; }
    public List<SearchColumnT> SearchColumns { get; set; }
    public List<OrderT> Orders { get; set; }
    public List<SumColumnT> SumColumns { get; set; }
}

public class SearchColumnT
{
    public SearchColumnT()
    {
    }

    public SearchColumnT(string columnName, string value)
    {
        ColumnName = columnName;
        Value = value;
    }

    public string ColumnName { get; set; }
    public string Value { get; set; }
    public bool Regex { get; set; }
}

public class SumColumnT
{
    public string ColumnName;
}

/// <summary>
/// Adds the computed decimal total for the named column; FilteredSortedResponseDto returns these in
/// SumColumnResults.
/// </summary>
public class SumColumnResults : SumColumnT
{
    public decimal Value;
}
