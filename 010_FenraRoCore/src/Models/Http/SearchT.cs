/*
 * Column descriptor with data and name keys, searchable and orderable flags, and a SearchT holding
 * a value and a regex flag.
 */
namespace FenraRo.Core.Models.Http;

public class ColumnT
{
    public string Data { get; set; }
    public string Name { get; set; }
    public bool Searchable { get; set; }
    public bool Orderable { get; set; }
    public SearchT Search { get; set; }
}

public class SearchT
{
    public string Value { get; set; }
    public bool Regex { get; set; }
}
