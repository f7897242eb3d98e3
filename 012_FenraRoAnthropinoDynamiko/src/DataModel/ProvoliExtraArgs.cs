/*
 * Optional extra arguments: an identifier and a from/to date range, each null when absent.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel;
public class ProvoliExtraArgs
{
    public int? YpologismosId { get; set; }
    public DateTime? ImerominiaYpologismouApo { get; set; }
    public DateTime? ImerominiaYpologismouEos { get; set; }
}
