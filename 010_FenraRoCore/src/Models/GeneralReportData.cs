/*
 * General report data carrying one text field, StoixeiaOrganismou.
 */
namespace FenraRo.Core.Models;

public class GeneralReportData
{
    public string StoixeiaOrganismou { get; set; }
}
