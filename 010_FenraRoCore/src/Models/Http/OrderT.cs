/*
 * One ordering entry: column index, column name and direction text.
 */
namespace FenraRo.Core.Models.Http;

public class OrderT
{
    public int Column { get; set; }
    public string ColumnName { get; set; }
    public string Dir { get; set; }
}
