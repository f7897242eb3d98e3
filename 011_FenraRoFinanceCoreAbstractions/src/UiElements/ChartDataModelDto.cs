/*
 * One chart point: optional category, value and color.
 */
namespace FenraRo.Finance.Core.Abstractions.UiElements;

public class ChartDataModelDto
{
    public string? Category { get; set; }
    public decimal ItemValue { get; set; }
    public string? Color { get; set; }
}
