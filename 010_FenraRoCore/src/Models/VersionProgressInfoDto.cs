/*
 * Reports progress for a version: an optional file total, the current file and its index, and a
 * nullable numeric Value.
 */
namespace FenraRo.Core.Models;

public class VersionProgressInfoDto
{
    public string Version { get; set; }

    public VersionProgressInfoDataDto ProgressInfo { get; set; }
}

public class VersionProgressInfoDataDto
{
    public int? TotalFiles { get; set; }

    public string CurrentFile { get; set; }

    public int? CurrentFileIndex { get; set; }

    public double? Value { get; set; }
}
