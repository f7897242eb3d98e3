/*
 * Links one MetroEispraxhsID to a MelosOfeilethsID and an EtairiaOfeilethsID, and none of the
 * three IDs is nullable.
 */
namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class MetroEipraxisMelouEtairias
    {
        public int MetroEispraxhsID { get; set; }
        public long MelosOfeilethsID { get; set; }
        public long EtairiaOfeilethsID { get; set; }
    }
}
