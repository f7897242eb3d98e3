using System;

namespace FenraRo.Dms.Core.Models;

/// <summary>
/// A stored document as the lists show it: its DMS id, the id the application filed it under, its
/// description and type.
/// </summary>
public class DmsDocumentWithMeta
{
    public Guid DmsId { get; set; }
    public string ApplicationDocumentId { get; set; }
    public string Description { get; set; }
    public string MimeType { get; set; }
}
