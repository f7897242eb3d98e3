/*
 * DiagrafiEggrafiDto describes one line of a Diagrafi. The base class holds the nullable amounts
 * and the links to related records, and the derived class adds only the long Id. A DiagrafiDto
 * keeps these lines in its Eggrafes list.
 */
using System.Runtime.Serialization;

namespace FenraRo.Finance.Core.Abstractions.Diagrafes
{
    public class DiagrafiEggrafiDto : DiagrafiEggrafiBaseDto
    {
        [DataMember]
        public long Id { get; set; }
    }

    public class DiagrafiEggrafiBaseDto
    {
        [DataMember]
        public long? KaEsodonId { get; set; }

        /// <summary>
        /// This is nullable here, but DiagrafiXkeRequestItem declares the same id as non-nullable
        /// long, so mapping from this DTO back to a request item needs a null check.
        /// </summary>
        [DataMember]
        public long? XrimatikosKatalogosEggrafiId { get; set; }

        /// <summary>
        /// PosoXreosis, PosoDiagrafis, PosoFpa, PosostoFpa and Katharo are all nullable decimals,
        /// so an amount that was never set stays null rather than reading as 0.
        /// </summary>
        [DataMember]
        public decimal? PosoXreosis { get; set; }

        [DataMember]
        public decimal? PosoDiagrafis { get; set; }

        [DataMember]
        public long? GenLogId { get; set; }

        [DataMember]
        public decimal? PosoFpa { get; set; }

        [DataMember]
        public decimal? PosostoFpa { get; set; }

        [DataMember]
        public decimal? Katharo { get; set; }

        [DataMember]
        public bool? isEkptosi { get; set; }

        [DataMember]
        public int? AutoCreatedByApodeixhEggrafiID { get; set; }

        [DataMember]
        public long? AutoCreatedByDiakanonismosID { get; set; }

        [DataMember]
        public long? IDProigoumenisXrisis { get; set; }

        [DataMember]
        public int? XarakthrismosEidousId { get; set; }

        [DataMember]
        public int? EkxorisiEggrafiID { get; set; }

        [DataMember]
        public string AitiologiaDiagrafis { get; set; }

        [DataMember]
        public long? AkyromeniEggrafiId { get; set; }

        [DataMember]
        public bool? isEnanti { get; set; }

    }
}
