/*
 * Report domain entry holding a name and its description.
 */
namespace FenraRo.Core.Models;

public class ReportDomainType
{
    public string Name { get; set; }
    public string Description { get; set; }
}
