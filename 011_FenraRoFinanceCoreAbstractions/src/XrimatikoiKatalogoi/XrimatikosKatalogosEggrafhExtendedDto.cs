/*
 * Adds to XrimatikosKatalogosEggrafhDto the same ProtisXrisis fields that XrimatikosKatalogosDto
 * carries, plus catalogue identifiers and TriplotipoId.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhExtendedDto : XrimatikosKatalogosEggrafhDto
    {
        public string ProtisXrisisKA { get; set; }

        public string ProtisXrisisPerigrafiKA { get; set; }

        public string ProtisXrisisArithmosTriplotipou { get; set; }

        public string ProtisBebaiosisGenLog { get; set; }

        public string XrisiProtisBebaiosis { get; set; }

        public DateTime? ProtisXrisisHmerominiaTriplotipou { get; set; }

        public string AnagnoristikoKatalogou { get; set; }
        public int? AAXrisisKatalogou { get; set; }

        public long? TriplotipoId { get; set; }
        /// <summary>
        /// EtosXrisisId is the only non-nullable value added here, so it reads 0 when unset.
        /// </summary>
        public int EtosXrisisId { get; set; }
    }
}
