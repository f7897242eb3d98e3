/*
 * Report record linking a ReportName and Perigrafi to a TiposEggrafou, with the nullable flags
 * IsCommon, IsDefault and Prototype.
 */
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Abstractions;

public class ReportDto
{
    public int Id { get; set; }
    public bool? IsCommon { get; set; }
    public bool? IsDefault { get; set; }
    public string? Perigrafi { get; set; }
    public string? ReportName { get; set; }
    public TiposEggrafou TiposEggrafouId { get; set; }
    public bool? Prototype { get; set; }
}
