/*
 * Holds, for each OfeilethsID, a nullable decimal Ypoloipo and a nullable ApoOfeilesEtairias flag.
 */
namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class MetraEispraxisTrexonYpoloipoDesmefseonOfeileth
    {
        public long OfeilethsID { get; set; }
        public decimal? Ypoloipo { get; set; }
        public bool? ApoOfeilesEtairias { get; set; }
    }
}
