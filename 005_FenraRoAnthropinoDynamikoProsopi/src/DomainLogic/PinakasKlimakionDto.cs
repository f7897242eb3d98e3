/*
 * Adds object forms of the base class's three identifiers. EpomenosPinakas is itself a
 * PinakasKlimakionDto, so instances can form a chain.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("PinakasKlimakion")]
    public class PinakasKlimakionDto : PinakasKlimakionBaseDto
    {
        public MisthologioVersionDto ApoVersion { get; set; }
        public MisthologioVersionDto EosVersion { get; set; }
        public PinakasKlimakionDto EpomenosPinakas { get; set; }
    }
}
