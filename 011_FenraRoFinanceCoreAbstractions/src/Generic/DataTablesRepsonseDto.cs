/*
 * Holds a DataTables server-side reply; the lowercase property names match the protocol's JSON
 * keys.
 */
namespace FenraRo.Finance.Core.Abstractions.Generic;

public class DataTablesRepsonseDto
{
    public int recordsTotal { get; set; }
    public int recordsFiltered { get; set; }
    public int draw { get; set; }
    public object[] data { get; set; }
}
