/*
 * Full entry view built on XrimatikosKatalogosEggrafhSimpleDto. It flattens the Ofeileths details
 * into string properties and adds links to the previous use, Prosfigi, Metatropi and Metafora
 * data. It is the element type of XrimatikosKatalogosDto.Eggrafes and
 * XrimatikosKatalogosEggrafesResponse, and the base class of
 * XrimatikosKatalogosEggrafhExtendedDto.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhDto : XrimatikosKatalogosEggrafhSimpleDto
    {

        /// <summary>
        /// Id is nullable but XrimatikosKatalogosId is not, so an unset Id reads null while an
        /// unset XrimatikosKatalogosId reads 0.
        /// </summary>
        public long? Id { get; set; }

        public long XrimatikosKatalogosId { get; set; }

        public string OfeilethsEponymia { get; set; }

        public string OfeilethsEponymo { get; set; }

        public string OfeilethsOnoma { get; set; }

        public string OfeilethsKodikos { get; set; }

        public string OfeilethsAFM { get; set; }

        public string OfeilethsXoraAfm { get; set; }

        /// <summary>
        /// ComputedAfm sits beside OfeilethsAFM and OfeilethsXoraAfm as its own settable value;
        /// nothing in this class computes it.
        /// </summary>
        public string ComputedAfm { get; set; }

        public string OfeilethsDOY { get; set; }

        public string OfeilethsEpaggelma { get; set; }

        public string OfeilethsOdos { get; set; }

        public string OfeilethsArithmos { get; set; }

        public string OfeilethsTK { get; set; }

        public string OfeilethsPoli { get; set; }

        public string OfeilethsTilefono { get; set; }

        public string OfeilethsPatronymo { get; set; }

        public long? SimpliromeniEggrafiID { get; set; }

        public bool? ExeiSimplirothei { get; set; }

        /// <summary>
        /// Starts as false rather than null, matching XrimatikosKatalogosEggrafhListDto.HasDoseis.
        /// </summary>
        public bool? HasDoseis { get; set; } = false;

        public long? IDProigoumenisXrisis { get; set; }

        public bool? SeProsfigi { get; set; }

        public bool? ApoProsfigi { get; set; }

        public DateTime? LixiYpobolisProsfigis { get; set; }

        public decimal? ProtisBebaiosisPoso { get; set; }

        public int? ApoProsfigiID { get; set; }

        //Metatropi
        public long? DosiIDProigoumenisXrisis { get; set; }

        //Metatropi διαφορά με dosis στο nullability
        public DateTime? HmMetatropisApoDosi { get; set; }

        public int? PrevDiefkCount { get; set; }

        /// <summary>
        /// MetaforaOriginalXKEID and MetaforaParentXKEID are separate nullable ids that nothing in
        /// this class ties together.
        /// </summary>
        public long? MetaforaOriginalXKEID { get; set; }
        public long? MetaforaParentXKEID { get; set; }

        public decimal? MetaforaOriginalPoso { get; set; }
        public decimal? MetaforaPososto { get; set; }
        public DateTime? MetaforaDate { get; set; }

        public string AnagnoristikoEggrafisKatalogou { get; set; }
    }
}
