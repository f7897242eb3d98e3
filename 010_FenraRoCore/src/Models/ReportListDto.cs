/*
 * Lists a report for selection: ids, text fields, flags, ordering, engine and domain; FileBase64
 * carries the file content as Base64 text.
 */
namespace FenraRo.Core.Models;

public class ReportListDto
{
    public int Id { get; set; }
    public int ReportKey { get; set; }

    public string Perigrafi { get; set; }
    public string OnomaEktypotikou { get; set; }
    public bool Original { get; set; }
    public bool Proepilegmeno { get; set; }
    public int SeiraEmfanisis { get; set; }
    public bool AutomatiEktiposi { get; set; }

    public string FileBase64 { get; set; }
    public ReportEngineEnum ReportEngine { get; set; }
    public ReportDomainType ReportDomainType { get; set; }
}
