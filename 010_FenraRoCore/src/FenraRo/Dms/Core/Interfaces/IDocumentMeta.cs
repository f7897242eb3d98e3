using System;

namespace FenraRo.Dms.Core.Interfaces;

/// <summary>
/// One key/value entry attached to a stored document.
/// </summary>
public interface IDocumentMeta
{
    String Key { get; set; }
    Object Value { get; set; }
}
