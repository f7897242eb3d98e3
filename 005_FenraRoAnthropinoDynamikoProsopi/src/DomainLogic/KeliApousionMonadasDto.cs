/*
 * Two cell types per Monada and day. KeliApousionMonadasDto derives a ratio of ApousiesErgazomenon
 * to TotalTopothetiseis. HeatmapDataDto carries a decimal Value with the same counts, plus
 * formatted date and percent text.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class KeliApousionMonadasDto
{
    public string MonadaTitlos { get; set; }
    
    public string MonadaIerarxikiPerigrafi { get; set; }
    
    public int TotalTopothetiseis { get; set; }
    
    public int ApousiesErgazomenon { get; set; }
    
    public decimal ApousiesPercentage
    {
        get
        {
            // A zero or negative TotalTopothetiseis returns 0 instead of dividing by zero;
            // otherwise 3 of 12 gives 0.25.
            if (TotalTopothetiseis <= 0)
            {
                return decimal.Zero;
            }

            return decimal.Divide(ApousiesErgazomenon, TotalTopothetiseis);
        }
    }
    
    public DateTime Imera { get; set; }
}

public class HeatmapDataDto
{
    public string MonadaTitlos { get; set; }
    public string MonadaIerarxikiPerigrafi { get; set; }

    public DateTime Date { get; set; }
    public string DateFormatted => Date.ToString("dd/MM/yyyy");

    public string Week { get; set; }
    public string Day { get; set; }
    
    public decimal Value { get; set; }
    /// <summary>
    /// P2 multiplies by 100, so 0.25 shows as 25.00 with a culture-dependent percent sign.
    /// </summary>
    public string PercentageValue => Value.ToString("P2");  // Format as percentage
    
    public int TotalTopothetiseis { get; set; }
    public int ApousiesErgazomenon { get; set; }
    
    public string Color { get; set; }
}
