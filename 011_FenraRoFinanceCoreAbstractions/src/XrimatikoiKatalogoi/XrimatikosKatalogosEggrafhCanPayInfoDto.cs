/*
 * Payability result for one entry, holding three decimal components, a CanPay flag, and reason and
 * remittance strings.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class XrimatikosKatalogosEggrafhCanPayInfoDto
{
    public long XkeId { get; set; }
    public decimal YpoloipoKatharo { get; set; }
    public decimal Prosafksiseis { get; set; }
    public decimal Epivarinseis { get; set; }

    /// <summary>
    /// Computed on each read and never stored; for example, 100 + 5 + 2.50 gives 107.50.
    /// </summary>
    public decimal SinolikoPosoProsEispraksi => YpoloipoKatharo + Prosafksiseis + Epivarinseis;


    public bool CanPay { get; set; }

    public string CannotPayReasonCode { get; set; }

    public string CannotPayReasonDescription { get; set; }

    public string RemmitanceInfo { get; set; }
}
