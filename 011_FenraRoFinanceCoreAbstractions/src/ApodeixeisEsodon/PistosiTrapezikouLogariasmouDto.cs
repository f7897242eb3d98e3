/*
 * An optional ArithmosKinisis and TrapezikosLogariasmosId attached to a create request.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class PistosiTrapezikouLogariasmouDto
    {
        public string ArithmosKinisis {  get; set; }
        public int? TrapezikosLogariasmosId { get; set; }   

    }
}
