/*
 * Extends the base id pair with catalogue details. XrisiId and XrimatikosKatalogosID are
 * non-nullable and read 0 when unset, while the rest are nullable or strings.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesNeaXrhshInfoDto : XrimatikosKatalogosEggrafesNeaXrhshInfoBaseDto
    {
        public int XrisiId { get; set; }

        public long? TriplotipoId { get; set; }
        public int? AAKatalogou { get; set; }
        public long? KAID { get; set; }
        public int? AAXrisis { get; set; }
        public string AnagnoristikoKatalogou { get; set; }
        public string AnagnoristikoEggrafisKatalogou { get; set; }

        public string StoicheiaKatalogou { get; set; }
        public long XrimatikosKatalogosID { get; set; }

    }
}
