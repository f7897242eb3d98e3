/*
 * Adds ErgazomenosId, KatastasiAitisis and Orario data to an interval, plus an expected
 * KatharesImeres value and a Message.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class AitisiAdeiasDiastimaCheckInfoDto : AitisiAdeiasDiastimaBaseDto
{
    public int ErgazomenosId { get; set; }
    public KatastasiAitisis KatastasiAitisis { get; set; }
    public string ErgazomenosPerigrafi { get; set; }
    public string FullPerigrafiDiastimatos { get; set; }
    public int? OrarioId { get; set; }
    public string OrarioPerigrafi { get; set; }
    public EidosOrariou OrarioEidos { get; set; }
    public decimal AnamenomenesKatharesImeres { get; set; }
    /// <summary>
    /// This is an absolute difference, so expected 4.5 against stored 5 gives 0.5, the same as 5.5
    /// against 5.
    /// </summary>
    public decimal DiaforaKatharonImeron => Math.Abs(AnamenomenesKatharesImeres - KatharesImeres);
    public string Message { get; set; }
}
