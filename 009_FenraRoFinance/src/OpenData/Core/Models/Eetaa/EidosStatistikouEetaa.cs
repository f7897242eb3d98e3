namespace FenraRo.Finance.OpenData.Core.Models.Eetaa;

/// <summary>
/// Kind of statistic sent to EETAA.
/// </summary>
public class EidosStatistikouEetaa
{}
