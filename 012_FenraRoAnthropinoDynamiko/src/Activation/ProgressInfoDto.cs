using System;

namespace FenraRo.AnthropinoDynamiko.Activation;

public class ProgressInfoDto
{
    /// <summary>
    /// Version being installed, paired with its file-level progress.
    /// </summary>
    public string Version { get; set; }
    public ProgressInfoDataDto ProgressInfo { get; set; }
}

public class ProgressInfoDataDto
{
    /// <summary>
    /// Total number of the package files.
    /// </summary>
    public int? TotalFiles { get; set; }
    /// <summary>
    /// The file that is currently being updated.
    /// </summary>
    public string CurrentFile { get; set; }
    /// <summary>
    /// The current file index. If 0 then this is the first file.
    /// </summary>
    public int? CurrentFileIndex { get; set; }
    /// <summary>
    /// The total progress percentage of the update process - between [0, 1] inclusive.
    /// </summary>
    public double? Value { get; set; }
}
