/*
 * Carries a DataTables server-side request: paging through Start and Length, the Draw counter to
 * echo back, search, ordering and column definitions.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Generic
{
    public class DataTablesRequestDto : IDataColumnOrder
    {
        public int Start { get; set; }
        public int Length { get; set; }
        public int Draw { get; set; }
        
        public SearchT Search { get; set; }
        
        public List<OrderT> Order { get; set; }
  
        public ColumnT[] Columns { get; set; }
    }
}
