/*
 * Extends SystemInfo with OS platform description, architecture and processor count, all held as
 * text.
 */
namespace FenraRo.Core.Models;

public class TaldevelSystemInfoDto : SystemInfo
{
    public string OSPlatformDescription { get; set; }

    public string OSArchitecture { get; set; }

    public string ProcessorCount { get; set; }
}
