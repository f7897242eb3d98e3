/*
 * Pairs an integer ProvoliId with an HrApp value and a description string.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel;

public class Provolinfo
{
    public int ProvoliId { get; set; }

    public HrApp HrApp { get; set; }

    public string ProvoliPerigrafi { get; set; }
}
