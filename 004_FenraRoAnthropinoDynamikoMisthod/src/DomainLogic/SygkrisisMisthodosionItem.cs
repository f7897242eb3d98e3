/*
 * Holds two sets of totals for one ErgazomenosId, each with its own Id and five nullable totals.
 * It derives a net figure for each side and the differences between the sides, taken as side 2
 * minus side 1. The net figures use nullable arithmetic, while the differences treat missing
 * values as zero.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SygkrisisMisthodosionItem
{
    public int ErgazomenosId { get; set; }
    public string? ErgazomenosPerigrafi { get; set; }
    
    public int YpologismosMithodosiasErgazomenos1Id { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos1Apodoxes { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos1Ergodotikes { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos1Kratiseis { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos1Daneia { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos1Foroi { get; set; }
    /// <summary>
    /// Apodoxes minus Kratiseis, Daneia and Foroi; Ergodotikes is not subtracted. If any operand is
    /// null the result is null, for example 1000 - 200 - null - 50 gives null.
    /// </summary>
    public decimal? YpologismosMithodosiasErgazomenos1Pliroteo => YpologismosMithodosiasErgazomenos1Apodoxes - YpologismosMithodosiasErgazomenos1Kratiseis - YpologismosMithodosiasErgazomenos1Daneia - YpologismosMithodosiasErgazomenos1Foroi;
    
    public int YpologismosMithodosiasErgazomenos2Id { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Apodoxes { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Ergodotikes { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Kratiseis { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Daneia { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Foroi { get; set; }
    public decimal? YpologismosMithodosiasErgazomenos2Pliroteo => YpologismosMithodosiasErgazomenos2Apodoxes
                                                            - YpologismosMithodosiasErgazomenos2Kratiseis
                                                            - YpologismosMithodosiasErgazomenos2Daneia
                                                            - YpologismosMithodosiasErgazomenos2Foroi;
    /// <summary>
    /// True when exactly one side has a net value, for example when side 1 has all totals and side
    /// 2 has a null Apodoxes.
    /// </summary>
    public bool EinaiMonoApotelesma => YpologismosMithodosiasErgazomenos2Pliroteo.HasValue ^ YpologismosMithodosiasErgazomenos1Pliroteo.HasValue;
    /// <summary>
    /// Treats null as zero: side 2 Apodoxes of 1200 and a null side 1 give 1200.
    /// </summary>
    public decimal DiaforaApodoxon => YpologismosMithodosiasErgazomenos2Apodoxes.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Apodoxes.GetValueOrDefault();
    public decimal DiaforaErgodotikon => YpologismosMithodosiasErgazomenos2Ergodotikes.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Ergodotikes.GetValueOrDefault();
    public decimal DiaforaKratiseon => YpologismosMithodosiasErgazomenos2Kratiseis.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Kratiseis.GetValueOrDefault();
    public decimal DiaforaForon => YpologismosMithodosiasErgazomenos2Foroi.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Foroi.GetValueOrDefault();
    public decimal DiaforaDaneion => YpologismosMithodosiasErgazomenos2Daneia.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Daneia.GetValueOrDefault();
    /// <summary>
    /// Works from the nullable net values, so a side with any missing total counts as 0 here, even
    /// if its other totals are set.
    /// </summary>
    public decimal DiaforaPliroteou => YpologismosMithodosiasErgazomenos2Pliroteo.GetValueOrDefault() - YpologismosMithodosiasErgazomenos1Pliroteo.GetValueOrDefault();
}
