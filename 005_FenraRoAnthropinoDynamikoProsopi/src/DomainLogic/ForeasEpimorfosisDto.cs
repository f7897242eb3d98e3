/*
 * Transfer shape for a training provider: an integer-keyed record with only a description.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("ForeasEpimorfosis")]
	public class ForeasEpimorfosisDto : EntityDto<int>
	{
		/// <summary>
		/// Περιγραφή
		/// </summary>
		public string Perigrafi { get; set; }
	}
}
