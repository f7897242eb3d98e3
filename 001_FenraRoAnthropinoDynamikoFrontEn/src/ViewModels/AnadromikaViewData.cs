/*
 * Holds an AnadromikoId and an optional employee id, null when none is selected.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.ViewModels;

public class AnadromikaViewData
{
	public int AnadromikoId { get; set; }
	public int? SelectedErgazomenosId { get; set; }
}
