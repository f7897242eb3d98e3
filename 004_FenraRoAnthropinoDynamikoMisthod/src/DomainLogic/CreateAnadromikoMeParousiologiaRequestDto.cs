/*
 * Pairs an AnadromikoDetailDto with a list of Parousiologia ids; both start null.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class CreateAnadromikoMeParousiologiaRequestDto
	{
		public AnadromikoDetailDto Anadromiko { get; set; }

		public List<int> ParousiologiaIds { get; set; }
	}
}
