/*
 * Page of query results: RecordsTotal and RecordsFiltered counts, the Data rows, and column sums;
 * the non-generic form holds object rows.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class FilteredSortedResponseDto : FilteredSortedResponseDto<object>
{
    public FilteredSortedResponseDto()
    {
    }
}

public class FilteredSortedResponseDto<T>
{
    public int RecordsTotal { get; set; }
    public int RecordsFiltered { get; set; }
    public T[] Data { get; set; }
    public List<SumColumnResults> SumColumnResults { get; set; }
}
