/*
 * Page of results with total and filtered counts and named decimal sums; Data and TotalSums start
 * as empty lists, while the column-info subclass leaves Columns null.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class SubSetResponse<T>
{
    public int RecordsTotal { get; set; }

    public int RecordsFiltered { get; set; }

    public IEnumerable<T> Data { get; set; }

    public List<Pair<string, decimal>> TotalSums { get; set; } = new List<Pair<string, decimal>>();

    public SubSetResponse()
    {
        Data = new List<T>();
    }
}

public class SubSetResponseWithColInfo<T> : SubSetResponse<T>
{
    public Dictionary<string, string> Columns { get; set; }
}
