/*
 * Describes one log file: its FileName, a second FileNameBase64 string, its last-modified time and
 * its size as a long.
 */
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public class LogFileInfoDto
{
    public string FileName { get; set; }

    public string FileNameBase64 { get; set; }

    public DateTime LastModified { get; set; }


    public long FileSize { get; set; }
}
