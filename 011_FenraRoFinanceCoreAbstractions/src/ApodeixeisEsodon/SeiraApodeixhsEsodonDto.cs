/*
 * Settings of one Seira: a Perigrafi, an optional IsPos flag, optional PoostoPromithias and
 * PosoPromithias values and two optional TrapezikosLogariasmos ids.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class SeiraApodeixhsEsodonDto
    {
        public SeiraApodeixhsEsodonDto() { }

        public int SeiraId { get; set; }
        public string Perigrafi { get; set; }
        public bool? IsPos { get; set; }
        public decimal? PoostoPromithias { get; set; }
        public decimal? PosoPromithias { get; set; }
        public int? TrapezikosLogariasmosId { get; set; }
        public int? TrapezikosLogariasmosPosId { get; set; }
    }
}
