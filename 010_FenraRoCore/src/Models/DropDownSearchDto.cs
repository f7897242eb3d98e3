/*
 * Drop-down search request; Top caps the results and defaults to 10.
 */
namespace FenraRo.Core.Models;

public class DropDownSearchDto
{
    public string SearchObject { get; set; }
    public string Term { get; set; }
    public int Top { get; set; } = 10;
    public int? SchetikoId { get; set; }
}
