using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  /// <summary>
  /// A document reference for one employee payroll calculation.
  /// </summary>
  public class ParastatikoDto
  {
    public int YpologismosErgazomenouId { get; set; }
    public int ParastatikoId { get; set; }
    public string Parastatiko { get; set; }


    /// <summary>
    /// This is an alias for YpologismosErgazomenouId. Reading or writing either name uses the same
    /// value.
    /// </summary>
    [Obsolete]
    public int KinisiId
    {
      get => YpologismosErgazomenouId;
      set => YpologismosErgazomenouId = value;
    }
  }
}
