using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Interfaces;

/// <summary>
/// A stored document, identified by the entity it belongs to, with its meta entries.
/// </summary>
public interface IDocument
{
    String EntityId { get; set; }
    String EntityType { get; set; }
    Guid DmsId { get; set; }
    List<IDocumentMeta>? DocumentMeta { get; set; }
}
