/*
 * Report engines are numbered from 1, so zero is not a named member.
 */
namespace FenraRo.Core.Models
{
    public enum ReportEngineEnum
    {
        Stimulsoft = 1,
        OpenXml = 2
    }
}
