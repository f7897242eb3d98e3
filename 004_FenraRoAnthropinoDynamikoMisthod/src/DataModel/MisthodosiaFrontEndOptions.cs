/*
 * Extends the inherited front-end options with two flags, each false until set.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
	public class MisthodosiaFrontEndOptions : ProsopikoFrontEndOptions
	{
		public bool CanMisthodosiaEditApofasisKlimakiou { get; set; }
		public bool IsMenuItemMyMisthodosiesVisible { get; set; }
	}
}
