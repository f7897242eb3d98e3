/*
 * Prepayment record for one employee: reason, date, amount, ERP document series and number, an
 * optional document id and an optional payroll calculation with its description.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class ProkatavoliDto : EntityDto<int>
{
    public string Aitiologia { get; set; }
    public DateTime ImerominiaProkatavolis { get; set; }
    public decimal Poso { get; set; }
    public string ErpParastastikoSeira { get; set; }
    public string ErpParastastikoArithmos { get; set; }

    public int? ParastastikoId { get; set; }
    public int ErgazomenosId { get; set; }
    public int? YpologismosMisthodosiasId { get; set; }
    public string YpologismosMisthodosiasPerigrafi { get; set; }
}
