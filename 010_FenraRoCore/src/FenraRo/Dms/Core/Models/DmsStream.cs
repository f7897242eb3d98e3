/*
 * Carries an open stream together with its file name, MIME type and file extension.
 */
using System.IO;

namespace FenraRo.Dms.Core.Models;

public class DmsStream
{
    public Stream Stream { get; set; }
    public string FileName { get; set; }
    public string MimeType { get; set; }
    public string FileExtension { get; set; }
}
