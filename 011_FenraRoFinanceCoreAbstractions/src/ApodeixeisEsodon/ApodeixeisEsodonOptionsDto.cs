/*
 * Holds optional settings as nullable ids and flags, so a caller can leave any of them unset. Only
 * AllowEispraxiMivevaiomenon is a plain bool, so it reads false until set.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixeisEsodonOptionsDto
    {
        public int? SeiraID { get; set; }
        public int? PosSeiraID { get; set; }
        public int? EkdotisID { get; set; }
        public int? EidosApodeixisID { get; set; }
        public short? TroposEispraksisID { get; set; }
        public int? SeiraOikothenProsafksiseonId { get; set; }
        public int? SeiraAkyrotikouID { get; set; }
        public long? KAProsafksiseonID { get; set; }
        public bool? SeiraAkirotikouCopyFromEgkyri { get; set; }
        public bool AllowEispraxiMivevaiomenon { get; set; }
    }

}
