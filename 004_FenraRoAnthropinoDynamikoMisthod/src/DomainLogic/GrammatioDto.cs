/*
 * Pairs a YpologismosErgazomenouId with an optional GrammatioId and its text.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public class GrammatioDto
  {
    public int YpologismosErgazomenouId { get; set; }
    public int? GrammatioId { get; set; }
    public string Grammatio { get; set; }

    /// <summary>
    /// This alias has no storage of its own, so if both names are set, the later assignment wins.
    /// </summary>
    [Obsolete]
    public int KinisiId 
    { 
      get => YpologismosErgazomenouId; 
      set => YpologismosErgazomenouId = value; 
    }

  }
}
