namespace FenraRo.Finance.OpenData.Core.Models.Eetaa;

/// <summary>
/// Status of a statistic sent to EETAA.
/// </summary>
public class KatastasiStatistikouEetaa
{}
