/*
 * Bundles nullable ids for Seira, Ekdotis, EispraksiApo, TroposEispraksis, SeiraAkyrotikou and
 * TrapezikosLogariasmos; null leaves each one unset.
 */
namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class GrammatioOptionsDto
    {
        public int? SeiraId { get; set; }
        public int? EkdotisId { get; set; }
        public int? EispraksiApoId { get; set; }
        public int? TroposEispraksisId { get; set; }
        public int? SeiraAkyrotikouId { get; set; }
        public int? TrapezikosLogariasmosId { get; set; }
    }
}
