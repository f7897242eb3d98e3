/*
 * Entity DTO for one vathmos assignment of a DaykErgazomenos, with optional table, vathmos and
 * decision ids and a grant date.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
public class DaykErgazomenosVathmosDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public int DaykErgazomenosId { get; set; }
    public int? PinakasVathmonId { get; set; }
    public int? VathmosId { get; set; }
    public string VathmosPerigrafi { get; set; }
    public DateTime ImerominiaXorigisis { get; set; }
    public int? ApofasiVathmouId { get; set; }
    /// <summary>
    /// Defaults to true on new instances unless the caller sets it otherwise.
    /// </summary>
    public bool AutomatiDimiourgiaApofasis { get; set; } = true;
}
