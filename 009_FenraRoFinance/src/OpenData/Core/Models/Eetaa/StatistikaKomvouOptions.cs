using FenraRo.Finance.Core;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa;

/// <summary>
/// The statistics node's options; its settings (such as <see cref="EetaaCredentials"/>) are kept under this class's name.
/// </summary>
public class StatistikaKomvouOptions : SynOptions
{
}
