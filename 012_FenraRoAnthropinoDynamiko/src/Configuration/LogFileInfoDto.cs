/*
 * Describes one log file: its name, a FileNameBase64 string, the time it was last modified and its
 * size.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.Configuration
{
    public class LogFileInfoDto
    {
        public string FileName { get; set; }        
        public string FileNameBase64 { get; set; }
        public DateTime LastModified { get; set; }        
        public long FileSize { get; set; }      
    }
}
