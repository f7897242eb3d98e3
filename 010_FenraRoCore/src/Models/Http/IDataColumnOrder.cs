/*
 * Pairs a list of OrderT entries with a ColumnT array.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models.Http
{
    public interface IDataColumnOrder
    {
        List<OrderT> Order { get; set; }
        ColumnT[] Columns { get; set; }
    }
}
