/*
 * Settings bag of nullable defaults for Oikothen: SeiraID, EkdotisID, EfarmogiID, an int FPA with
 * a decimal FPAPerc, SeiraAkyrotikouID, TmimaId and YpiresiaID.
 */
namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenOptionsDto
    {
        public int? SeiraID { get; set; }
        public int? EkdotisID { get; set; }
        public int? EfarmogiID { get; set; }
        public int? FPA { get; set; }
        public decimal? FPAPerc { get; set; }
        public int? SeiraAkyrotikouID { get; set; }
        public int? TmimaId { get; set; }
        public int? YpiresiaID { get; set; }
    }
}
