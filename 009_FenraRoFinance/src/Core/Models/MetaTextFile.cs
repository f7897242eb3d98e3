namespace FenraRo.Finance.Core.Models;

/// <summary>
/// A text kept as a file alongside the options that name it.
/// </summary>
public class MetaTextFile
{}
