/*
 * Extends the grade DTO with a list of PinakasKlimakionDto entries, under the same entity type.
 */
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	[EntityType("Vathmos")]
	public class VathmosMePinakesKlimakionDto : VathmosDto
	{
		public List<PinakasKlimakionDto> PinakesKlimakion { get; set; }
	}
}
