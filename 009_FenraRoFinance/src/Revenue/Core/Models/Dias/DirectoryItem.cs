namespace FenraRo.Finance.Revenue.Core.Models.Dias;

/// <summary>
/// A file found in a DIAS exchange directory.
/// </summary>
public class DirectoryItem
{}
